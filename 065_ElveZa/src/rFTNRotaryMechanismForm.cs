/*
 * A Windows Forms diagnostic screen for a rotary mechanism that shows home and top sensor LEDs for
 * the ZP, Z and R axes and lets the user move the motors, the tray and the needle through the
 * remote interface. A RealtimeThread drives the screen in two steps. RealTimeThreadEvent fetches
 * the status XML string and the online state. DisplayStatusDataEvent then parses that string,
 * repaints the LEDs and toolbar, and stores the root element and axis locations that the click
 * handlers read later. Activation turns polling on. Deactivation turns it off and, unless a modal
 * form is open, gives up interactive control and resets the autosampler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.Resources;
using System.Runtime.InteropServices;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;
using Rotary = ElveZa.Remote.IRemoteSM;

namespace ElveZa
{
	[ComVisible(false)]
	public class rFTNRotaryMechanismForm : ConsoleForm
	{
		/// <summary>
		/// Remote instrument interface used for every move and status fetch; stays null with the
		/// parameterless constructor, and the realtime handlers check it before use.
		/// </summary>
		private Rotary iRemoterFTN = null;
		private ConsoleForm topForm;

        public ConsoleToolBar toolbar = null;
		private ConsoleStatusLED powerLed;
		private ConsoleStatusLED statusLed;
        private ConsoleLabel label7;
        private ConsoleLabel WashLocation;
        private ConsoleLabel SealLocation;
        private ConsoleLabel DrainLocation;
		private MenuControl topMenu;
		private RealtimeThread realtimeThread;
        private Bitmap sensorOnBm;
        private Bitmap sensorOffBm;
        private ConsoleLabel label1;
        private ConsoleLabel label2;
		private ConsolePanel ledPanel;
		private ConsoleLabel autosamplerState;
		private ConsoleLabel power;
		private bool initialized = false;
		
		private System.ComponentModel.IContainer components = null;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ConsoleStatusLED ZHomeLED;
        private ConsoleStatusLED ZPHomeLED;
        private ConsoleStatusLED ZPFootLED;
        private ConsoleStatusLED RHomeLED;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel ZPMotor;        
        private PictureBox pictureBox1;
        private ConsoleLabel tray;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel consoleLabel9;
        /// <summary>
        /// Root element of the most recent status document; null until the first status arrives,
        /// which the lost-steps detail clicks rely on.
        /// </summary>
        private XmlNode root;
        private ConsoleLabel RMotor;
        private PictureBox ZPStatusDetail;
        private PictureBox ZStatusDetail;	
        private Bitmap rotaryBmp;
        private Bitmap rotaryCPSOBmp;
        private ConsoleLabel v1;
        private ConsoleLabel v2;
        private ConsoleLabel v3;
        private ConsoleLabel v4;
        private ConsoleLabel ZMotor;
        /// <summary>
        /// The four location fields below are rebuilt from the sensor strings on every status
        /// update; the motor dialogs read them to choose the preselected option.
        /// </summary>
        private ServerLibEnum.AxisLocations ZPAxisLocation;
        private ServerLibEnum.AxisLocations ZAxisLocation;
        private ServerLibEnum.AxisLocations RAxisLocation;
        private ServerLibEnum.AxisLocations ZPTopSensor;      
        /// <summary>
        /// Written by the polling handler and copied to Offline by the display handler, so the two
        /// handlers communicate only through this field.
        /// </summary>
        private bool isOffline;
        /// <summary>
        /// Created on first use and kept, so its "hide message" checkbox state lasts for the life
        /// of the form.
        /// </summary>
        private SMWarnAxisMove warningDlg = null;
        /// <summary>
        /// Detail popup, created once and reused for every lost-steps display.
        /// </summary>
        private ComponentInfo info = null;
        /// <summary>
        /// Help context that was active before this form took over; saved on activation and put
        /// back on deactivation.
        /// </summary>
        private string filename;
        private string keyword;
        private string chmfilename;
        IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// Cached instrument name; filled lazily by InstrumentID.
        /// </summary>
        private string instrumentID="";

		/// <summary>
		/// Builds the controls only; the remote interface, top form, toolbar and realtime thread
		/// are left unset.
		/// </summary>
		public rFTNRotaryMechanismForm()
		{
			try 
			{				
				InitializeComponent();
			}
			catch( Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Order matters: controls are built first, then topForm is stored so AddMenu can run, then
		/// the toolbar and images are added, and the realtime handlers are attached last. Any
		/// exception is logged, so the form can end up only partly set up.
		/// </summary>
		public rFTNRotaryMechanismForm(ConsoleForm rFTNTopForm, Rotary iRemote)
		{
			try 
			{
				InitializeComponent();

				iRemoterFTN = iRemote;
				topForm = rFTNTopForm;
				
				topMenu = topForm.AddMenu(this);
				toolbar = AddToolbar(this);

				// set backgrounds, fonts
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Drawer);
				ConsoleStyles.ChangeBackground(pictureBox1, BackgroundStyleType.Drawer);
				ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Drawer);
				ConsoleStyles.ChangeFont(topMenu, FontStyleType.MinorControl);

				System.Reflection.Assembly assem = this.GetType().Assembly;

                System.IO.Stream stream = assem.GetManifestResourceStream("ElveZa.Images.rFTNRTheta.gif");
                rotaryBmp = new Bitmap(stream);
                stream = assem.GetManifestResourceStream("ElveZa.Images.rFTNRThetaCPSO.gif");
                rotaryCPSOBmp = new Bitmap(stream);    

				stream = assem.GetManifestResourceStream("ElveZa.Images.GreenLED.gif");
                this.sensorOnBm = new Bitmap(stream);

                stream = assem.GetManifestResourceStream("ElveZa.Images.OffLED.gif");				
                this.sensorOffBm = new Bitmap(stream);				               
                
				// Handlers are attached only after every control and field they touch exists.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
			catch( Exception ex)
			{
				TraceLog.WriteException(ex, "Error in rFTNRotaryMechanismForm.ctor");
			}
		}
   
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Polling is stopped and both handlers are detached before components are disposed, so
			// no status callback reaches a disposed control. Removing a freshly created delegate
			// works because delegate equality compares target and method.
			try
			{
				realtimeThread.EnableUpdates = false;
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch( Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rFTNRotaryMechanismForm));
            this.label7 = new ElveZa.ConsoleLabel();
            this.ZPHomeLED = new ElveZa.ConsoleStatusLED();
            this.WashLocation = new ElveZa.ConsoleLabel();
            this.SealLocation = new ElveZa.ConsoleLabel();
            this.DrainLocation = new ElveZa.ConsoleLabel();
            this.label1 = new ElveZa.ConsoleLabel();
            this.label2 = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.autosamplerState = new ElveZa.ConsoleLabel();
            this.power = new ElveZa.ConsoleLabel();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.statusLed = new ElveZa.ConsoleStatusLED();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.ZHomeLED = new ElveZa.ConsoleStatusLED();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.ZPMotor = new ElveZa.ConsoleLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ZPFootLED = new ElveZa.ConsoleStatusLED();
            this.tray = new ElveZa.ConsoleLabel();
            this.consoleLabel8 = new ElveZa.ConsoleLabel();
            this.consoleLabel9 = new ElveZa.ConsoleLabel();
            this.RHomeLED = new ElveZa.ConsoleStatusLED();
            this.RMotor = new ElveZa.ConsoleLabel();
            this.ZPStatusDetail = new System.Windows.Forms.PictureBox();
            this.ZStatusDetail = new System.Windows.Forms.PictureBox();
            this.v1 = new ElveZa.ConsoleLabel();
            this.v2 = new ElveZa.ConsoleLabel();
            this.v3 = new ElveZa.ConsoleLabel();
            this.v4 = new ElveZa.ConsoleLabel();
            this.ZMotor = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZPHomeLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WashLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SealLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrainLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autosamplerState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZHomeLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZPMotor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZPFootLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tray)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RHomeLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RMotor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZPStatusDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZStatusDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.v1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.v2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.v3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.v4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZMotor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.label7.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.label7.DecimalPlaces = -1;
            this.label7.Exclusive = false;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Navy;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.label7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.label7.Offline = false;
            this.label7.TabIndex = 334;
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label7.WordWrap = false;
            // 
            // ZPHomeLED
            // 
            resources.ApplyResources(this.ZPHomeLED, "ZPHomeLED");
            this.ZPHomeLED.Mode = ElveZa.LED.Mode.Off;
            this.ZPHomeLED.Name = "ZPHomeLED";
            this.ZPHomeLED.TabIndex = 333;
            // 
            // WashLocation
            // 
            this.WashLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.WashLocation.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.WashLocation.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
            this.WashLocation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WashLocation.DecimalPlaces = -1;
            this.WashLocation.Exclusive = false;
            this.WashLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.WashLocation.ForeColor = System.Drawing.Color.Blue;
            this.WashLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.WashLocation, "WashLocation");
            this.WashLocation.Name = "WashLocation";
            this.WashLocation.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.WashLocation.Offline = false;
            this.WashLocation.TabIndex = 352;
            this.WashLocation.WordWrap = false;
            this.WashLocation.Click += new System.EventHandler(this.WashLocation_Click);
            // 
            // SealLocation
            // 
            this.SealLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.SealLocation.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.SealLocation.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
            this.SealLocation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SealLocation.DecimalPlaces = -1;
            this.SealLocation.Exclusive = false;
            this.SealLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.SealLocation.ForeColor = System.Drawing.Color.Blue;
            this.SealLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.SealLocation, "SealLocation");
            this.SealLocation.Name = "SealLocation";
            this.SealLocation.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.SealLocation.Offline = false;
            this.SealLocation.TabIndex = 353;
            this.SealLocation.WordWrap = false;
            this.SealLocation.Click += new System.EventHandler(this.SealLocation_Click);
            // 
            // DrainLocation
            // 
            this.DrainLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.DrainLocation.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.DrainLocation.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
            this.DrainLocation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DrainLocation.DecimalPlaces = -1;
            this.DrainLocation.Exclusive = false;
            this.DrainLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.DrainLocation.ForeColor = System.Drawing.Color.Blue;
            this.DrainLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.DrainLocation, "DrainLocation");
            this.DrainLocation.Name = "DrainLocation";
            this.DrainLocation.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.DrainLocation.Offline = false;
            this.DrainLocation.TabIndex = 358;
            this.DrainLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.DrainLocation.WordWrap = false;
            this.DrainLocation.Click += new System.EventHandler(this.DrainLocation_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(230)))));
            this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.MinorDrawer;
            this.label1.ConsoleFontStyle = ElveZa.FontStyleType.MajorLabel;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.label1.Offline = false;
            this.label1.TabIndex = 361;
            this.label1.WordWrap = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(230)))));
            this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.MinorDrawer;
            this.label2.ConsoleFontStyle = ElveZa.FontStyleType.MajorLabel;
            this.label2.DecimalPlaces = -1;
            this.label2.Exclusive = false;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.label2.Offline = false;
            this.label2.TabIndex = 362;
            this.label2.WordWrap = false;
            // 
            // ledPanel
            // 
            this.ledPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.None;
            this.ledPanel.Controls.Add(this.autosamplerState);
            this.ledPanel.Controls.Add(this.power);
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Controls.Add(this.statusLed);
            this.ledPanel.Exclusive = false;
            this.ledPanel.Font = new System.Drawing.Font("Courier New", 12F);
            this.ledPanel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            this.ledPanel.TabIndex = 373;
            // 
            // autosamplerState
            // 
            this.autosamplerState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.autosamplerState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.autosamplerState.ConsoleFontStyle = ElveZa.FontStyleType.MajorLabel;
            this.autosamplerState.DecimalPlaces = -1;
            this.autosamplerState.Exclusive = false;
            this.autosamplerState.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.autosamplerState.ForeColor = System.Drawing.Color.Navy;
            this.autosamplerState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.autosamplerState, "autosamplerState");
            this.autosamplerState.Name = "autosamplerState";
            this.autosamplerState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.autosamplerState.Offline = false;
            this.autosamplerState.TabIndex = 67;
            this.autosamplerState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.autosamplerState.WordWrap = false;
            // 
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.MajorLabel;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            this.power.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.power, "power");
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.power.Offline = false;
            this.power.TabIndex = 74;
            this.power.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.power.WordWrap = false;
            // 
            // powerLed
            // 
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = ElveZa.LED.Mode.Off;
            this.powerLed.Name = "powerLed";
            this.powerLed.TabIndex = 170;
            // 
            // statusLed
            // 
            resources.ApplyResources(this.statusLed, "statusLed");
            this.statusLed.Mode = ElveZa.LED.Mode.Off;
            this.statusLed.Name = "statusLed";
            this.statusLed.TabIndex = 170;
            // 
            // ZHomeLED
            // 
            resources.ApplyResources(this.ZHomeLED, "ZHomeLED");
            this.ZHomeLED.Mode = ElveZa.LED.Mode.Off;
            this.ZHomeLED.Name = "ZHomeLED";
            this.ZHomeLED.TabIndex = 374;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.TabIndex = 375;
            this.consoleLabel3.WordWrap = false;
            // 
            // ZPMotor
            // 
            this.ZPMotor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ZPMotor.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.ZPMotor.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
            this.ZPMotor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ZPMotor.DecimalPlaces = -1;
            this.ZPMotor.Exclusive = false;
            this.ZPMotor.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.ZPMotor.ForeColor = System.Drawing.Color.Blue;
            this.ZPMotor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.ZPMotor, "ZPMotor");
            this.ZPMotor.Name = "ZPMotor";
            this.ZPMotor.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.ZPMotor.Offline = false;
            this.ZPMotor.TabIndex = 377;
            this.ZPMotor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ZPMotor.WordWrap = false;
            this.ZPMotor.Click += new System.EventHandler(this.ZPMotor_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(200)))));
            this.pictureBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabIndex = 337;
            this.pictureBox1.TabStop = false;
            // 
            // ZPFootLED
            // 
            resources.ApplyResources(this.ZPFootLED, "ZPFootLED");
            this.ZPFootLED.Mode = ElveZa.LED.Mode.Off;
            this.ZPFootLED.Name = "ZPFootLED";
            this.ZPFootLED.TabIndex = 385;
            // 
            // tray
            // 
            this.tray.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tray.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.tray.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
            this.tray.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tray.DecimalPlaces = -1;
            this.tray.Exclusive = false;
            this.tray.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.tray.ForeColor = System.Drawing.Color.Blue;
            this.tray.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.tray, "tray");
            this.tray.Name = "tray";
            this.tray.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.tray.Offline = false;
            this.tray.TabIndex = 386;
            this.tray.WordWrap = false;
            this.tray.Click += new System.EventHandler(this.Tray_Click);
            // 
            // consoleLabel8
            // 
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(230)))));
            this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.MinorDrawer;
            this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.MajorLabel;
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Exclusive = false;
            this.consoleLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.TabIndex = 387;
            this.consoleLabel8.WordWrap = false;
            // 
            // consoleLabel9
            // 
            this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(230)))));
            this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.MinorDrawer;
            this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.MajorLabel;
            this.consoleLabel9.DecimalPlaces = -1;
            this.consoleLabel9.Exclusive = false;
            this.consoleLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
            this.consoleLabel9.Name = "consoleLabel9";
            this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.consoleLabel9.Offline = false;
            this.consoleLabel9.TabIndex = 388;
            this.consoleLabel9.WordWrap = false;
            // 
            // RHomeLED
            // 
            resources.ApplyResources(this.RHomeLED, "RHomeLED");
            this.RHomeLED.Mode = ElveZa.LED.Mode.Off;
            this.RHomeLED.Name = "RHomeLED";
            this.RHomeLED.TabIndex = 444;
            // 
            // RMotor
            // 
            this.RMotor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.RMotor.ConsoleBackStyle = ElveZa.BackgroundStyleType.Drawer;
            this.RMotor.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
            this.RMotor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RMotor.DecimalPlaces = -1;
            this.RMotor.Exclusive = false;
            this.RMotor.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.RMotor.ForeColor = System.Drawing.Color.Blue;
            this.RMotor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.RMotor, "RMotor");
            this.RMotor.Name = "RMotor";
            this.RMotor.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.RMotor.Offline = false;
            this.RMotor.TabIndex = 445;
            this.RMotor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RMotor.WordWrap = false;
            this.RMotor.Click += new System.EventHandler(this.RMotor_Click);
            // 
            // ZPStatusDetail
            // 
            this.ZPStatusDetail.BackColor = System.Drawing.Color.Transparent;
            this.ZPStatusDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ZPStatusDetail.ErrorImage = ((System.Drawing.Image)(resources.GetObject("ZPStatusDetail.ErrorImage")));
            this.ZPStatusDetail.Image = ((System.Drawing.Image)(resources.GetObject("ZPStatusDetail.Image")));
            this.ZPStatusDetail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ZPStatusDetail.InitialImage = ((System.Drawing.Image)(resources.GetObject("ZPStatusDetail.InitialImage")));
            resources.ApplyResources(this.ZPStatusDetail, "ZPStatusDetail");
            this.ZPStatusDetail.Name = "ZPStatusDetail";
            this.ZPStatusDetail.TabIndex = 446;
            this.ZPStatusDetail.TabStop = false;
            this.ZPStatusDetail.Click += new System.EventHandler(this.ZPStatusDetail_Click);
            // 
            // ZStatusDetail
            // 
            this.ZStatusDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.ZStatusDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ZStatusDetail.ErrorImage = ((System.Drawing.Image)(resources.GetObject("ZStatusDetail.ErrorImage")));
            this.ZStatusDetail.Image = ((System.Drawing.Image)(resources.GetObject("ZStatusDetail.Image")));
            this.ZStatusDetail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ZStatusDetail.InitialImage = ((System.Drawing.Image)(resources.GetObject("ZStatusDetail.InitialImage")));
            resources.ApplyResources(this.ZStatusDetail, "ZStatusDetail");
            this.ZStatusDetail.Name = "ZStatusDetail";
            this.ZStatusDetail.TabIndex = 447;
            this.ZStatusDetail.TabStop = false;
            this.ZStatusDetail.Click += new System.EventHandler(this.ZStatusDetail_Click);
            // 
            // v1
            // 
            this.v1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(230)))));
            this.v1.ConsoleBackStyle = ElveZa.BackgroundStyleType.MinorDrawer;
            this.v1.ConsoleFontStyle = ElveZa.FontStyleType.MinorLabelA;
            this.v1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.v1.DecimalPlaces = -1;
            this.v1.Exclusive = false;
            this.v1.Font = new System.Drawing.Font("Tahoma", 6.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.v1.ForeColor = System.Drawing.Color.Blue;
            this.v1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.v1, "v1");
            this.v1.Name = "v1";
            this.v1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.v1.Offline = false;
            this.v1.TabIndex = 442;
            this.v1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.v1.WordWrap = false;
            this.v1.Click += new System.EventHandler(this.V1Location_Click);
            // 
            // v2
            // 
            this.v2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(230)))));
            this.v2.ConsoleBackStyle = ElveZa.BackgroundStyleType.MinorDrawer;
            this.v2.ConsoleFontStyle = ElveZa.FontStyleType.MinorLabelA;
            this.v2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.v2.DecimalPlaces = -1;
            this.v2.Exclusive = false;
            this.v2.Font = new System.Drawing.Font("Tahoma", 6.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.v2.ForeColor = System.Drawing.Color.Blue;
            this.v2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.v2, "v2");
            this.v2.Name = "v2";
            this.v2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.v2.Offline = false;
            this.v2.TabIndex = 448;
            this.v2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.v2.WordWrap = false;
            this.v2.Click += new System.EventHandler(this.V2Location_Click);
            // 
            // v3
            // 
            this.v3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(230)))));
            this.v3.ConsoleBackStyle = ElveZa.BackgroundStyleType.MinorDrawer;
            this.v3.ConsoleFontStyle = ElveZa.FontStyleType.MinorLabelA;
            this.v3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.v3.DecimalPlaces = -1;
            this.v3.Exclusive = false;
            this.v3.Font = new System.Drawing.Font("Tahoma", 6.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.v3.ForeColor = System.Drawing.Color.Blue;
            this.v3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.v3, "v3");
            this.v3.Name = "v3";
            this.v3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.v3.Offline = false;
            this.v3.TabIndex = 449;
            this.v3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.v3.WordWrap = false;
            this.v3.Click += new System.EventHandler(this.V3Location_Click);
            // 
            // v4
            // 
            this.v4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(230)))));
            this.v4.ConsoleBackStyle = ElveZa.BackgroundStyleType.MinorDrawer;
            this.v4.ConsoleFontStyle = ElveZa.FontStyleType.MinorLabelA;
            this.v4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.v4.DecimalPlaces = -1;
            this.v4.Exclusive = false;
            this.v4.Font = new System.Drawing.Font("Tahoma", 6.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.v4.ForeColor = System.Drawing.Color.Blue;
            this.v4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.v4, "v4");
            this.v4.Name = "v4";
            this.v4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.v4.Offline = false;
            this.v4.TabIndex = 450;
            this.v4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.v4.WordWrap = false;
            this.v4.Click += new System.EventHandler(this.V4Location_Click);
            // 
            // ZMotor
            // 
            this.ZMotor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.ZMotor.ConsoleBackStyle = ElveZa.BackgroundStyleType.MinorDrawer;
            this.ZMotor.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
            this.ZMotor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ZMotor.DecimalPlaces = -1;
            this.ZMotor.Exclusive = false;
            this.ZMotor.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.ZMotor.ForeColor = System.Drawing.Color.Blue;
            this.ZMotor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.ZMotor, "ZMotor");
            this.ZMotor.Name = "ZMotor";
            this.ZMotor.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.ZMotor.Offline = false;
            this.ZMotor.TabIndex = 442;
            this.ZMotor.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ZMotor.WordWrap = false;
            this.ZMotor.Click += new System.EventHandler(this.ZMotor_Click);
            // 
            // rFTNRotaryMechanismForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(840, 480);
            this.ControlBox = false;
            this.Controls.Add(this.ZMotor);
            this.Controls.Add(this.v4);
            this.Controls.Add(this.v3);
            this.Controls.Add(this.v2);
            this.Controls.Add(this.v1);
            this.Controls.Add(this.ZStatusDetail);
            this.Controls.Add(this.ZPStatusDetail);
            this.Controls.Add(this.RMotor);
            this.Controls.Add(this.RHomeLED);
            this.Controls.Add(this.consoleLabel9);
            this.Controls.Add(this.consoleLabel8);
            this.Controls.Add(this.tray);
            this.Controls.Add(this.ZPFootLED);
            this.Controls.Add(this.ZPMotor);
            this.Controls.Add(this.consoleLabel3);
            this.Controls.Add(this.ZHomeLED);
            this.Controls.Add(this.ledPanel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DrainLocation);
            this.Controls.Add(this.SealLocation);
            this.Controls.Add(this.WashLocation);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.ZPHomeLED);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "rFTNRotaryMechanismForm";
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.rFTNRotaryMechanismForm_Deactivate);
            this.Activated += new System.EventHandler(this.rFTNRotaryMechanismForm_Activated);
            this.Resize += new System.EventHandler(this.rFTNRotaryMechanismForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZPHomeLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WashLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SealLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrainLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.autosamplerState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZHomeLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZPMotor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZPFootLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tray)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RHomeLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RMotor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZPStatusDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZStatusDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.v1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.v2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.v3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.v4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZMotor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary> 
		/// Create toolbar
		/// </summary>
		public ConsoleToolBar AddToolbar(Form f)
		{
			// toolbar with full background
			ConsoleToolBar tb = new ConsoleToolBar(Size, new ConsoleToolBar.ToolButton[] {
				ConsoleToolBar.ToolButton.StopFlow,
				ConsoleToolBar.ToolButton.Play,
				ConsoleToolBar.ToolButton.ActivateSchematic,
				ConsoleToolBar.ToolButton.ReturnHome });
			// Stretches the toolbar to the full form height; its width comes from the
			// ConsoleToolBar constructor.
			tb.Size = new Size(tb.Width, Height);

			// add to form
			f.Controls.Add(tb);

			// wire delegates
			tb.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow,
				new ConsoleToolBar.ToolButtonDelegate(StopFlowToolBarButton_Click));
			// ReturnHome goes to a shared handler in Globals; Play gets no delegate here.
			tb.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome,
				new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
			tb.SetButtonDelegate(ConsoleToolBar.ToolButton.ActivateSchematic,
				new ConsoleToolBar.ToolButtonDelegate(ControlToolBarButton_Click));
			return tb;
		}
		

		/// <summary>
		/// Runs on every activation. It re-enables status polling, saves the current help context
		/// through the ref arguments, and then installs this screen's help ID.
		/// </summary>
		private void rFTNRotaryMechanismForm_Activated(object sender, System.EventArgs e)
		{
			if (!initialized) 
			{
				initialized = true;
            }

            realtimeThread.EnableUpdates = true;

            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword, ref this.chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_RotaryMechanismHead");
		}

		/// <summary>
		/// Stops polling first, so no status update runs while control is being released.
		/// </summary>
		private void rFTNRotaryMechanismForm_Deactivate(object sender, System.EventArgs e)
		{
			realtimeThread.EnableUpdates = false;
			// Leaving the form gives up interactive control and resets the autosampler, so motor
			// moves can never carry over to another screen. A modal dialog opened from this form
			// keeps control.
			if (!ModalDialogOpen())
				ReleaseAndReset();
			// Restores the help context that was saved in the Activated handler.
			F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
		}

		/// <summary>
		/// Checks every open form in the application, not only forms opened by this one; any modal
		/// form counts.
		/// </summary>
		private static bool ModalDialogOpen()
		{
			foreach (Form f in Application.OpenForms)
				if (f.Modal)
					return true;
			return false;
		}

		/// <summary>
		/// Forces the caption buttons off again after every resize.
		/// </summary>
		private void rFTNRotaryMechanismForm_Resize(object sender, System.EventArgs e)
		{
			ControlBox = false;
			MinimizeBox = false;
			MaximizeBox = false;
		}

        /// <summary>
        /// Asks for a tray angle between 0 and 360 degrees, with 180 preselected, and sends it with
        /// no safety warning. The text is parsed as a single using the resource numeric format and
        /// then truncated, so "90.7" is sent as 90.
        /// </summary>
        private void Tray_Click(object sender, System.EventArgs e)
        {
            ParameterForm InputDialogForm = new ParameterForm(Identity.Info(), "HelpID_RotaryMechanism");
            InputDialogForm.Text = Resources.GetString("SM_MoveTray");
            InputDialogForm.Prompt = Resources.GetString("SM_DegFromOrigin");
            InputDialogForm.Units = Resources.GetString("Degrees");
            InputDialogForm.Minimum = 0.0F;
            InputDialogForm.Maximum = 360.0F;
            InputDialogForm.SettingValue = 180.0F;

            if (InputDialogForm.ShowDialog() == DialogResult.OK)
                iRemoterFTN.SetTrayPosition((int)Convert.ToSingle(InputDialogForm.Setting, AcquityResources.NumericFormat));

        }

        /// <summary>
        /// The preselected option is the opposite of the last reported R position: off home selects
        /// option 0 ("to home sensor"), and at home selects option 1 ("off home sensor"). Before
        /// the first status arrives, neither branch is taken.
        /// </summary>
        private void RMotor_Click(object sender, System.EventArgs e)
        {
            RadioParameterForm radioParameterForm = new RadioParameterForm(Identity.Info(), "HelpID_RotaryMechanism");

            radioParameterForm.Text = Resources.GetString("SM_RMotor");
            radioParameterForm.Prompt = Resources.GetString("SM_MoveRMotor_Prompt");
            radioParameterForm.Option1 = Resources.GetString("SM_ToHomeSensor");
            radioParameterForm.Option2 = Resources.GetString("SM_OffHomeSensor");
            if (this.RAxisLocation == ServerLibEnum.AxisLocations.AxisOffHomePos)
                radioParameterForm.Setting = 0;
            else if (this.RAxisLocation == ServerLibEnum.AxisLocations.AxisAtHomePos)
                radioParameterForm.Setting = 1;

            if (radioParameterForm.ShowDialog() == DialogResult.OK)
            {
                // Shown after OK and before the move. Its result is not checked, so the move is
                // sent once it closes.
                ShowSafetyWarning();
                switch (radioParameterForm.Setting)
                {
                    case 0:
                        iRemoterFTN.RMoveDiag(ServerLibEnum.AxisLocations.AxisAtHomePos);
                        break;
                    case 1:
                        iRemoterFTN.RMoveDiag(ServerLibEnum.AxisLocations.AxisOffHomePos);
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same preselection rule as RMotor, based on ZAxisLocation. Option 0 sends
        /// MotorATCW and option 1 sends MotorCCW.
        /// </summary>
        private void ZMotor_Click(object sender, System.EventArgs e)
        {
            RadioParameterForm radioParameterForm = new RadioParameterForm(Identity.Info(), "HelpID_RotaryMechanism");

            radioParameterForm.Text = Resources.GetString("SM_ZMotor");
            radioParameterForm.Prompt = Resources.GetString("SM_MoveZMotor_Prompt");
            radioParameterForm.Option1 = Resources.GetString("SM_ToHomeSensor");
            radioParameterForm.Option2 = Resources.GetString("SM_OffHomeSensor");
            if (this.ZAxisLocation == ServerLibEnum.AxisLocations.AxisOffHomePos)
                radioParameterForm.Setting = 0;
            else if (this.ZAxisLocation == ServerLibEnum.AxisLocations.AxisAtHomePos)
                radioParameterForm.Setting = 1;

            if (radioParameterForm.ShowDialog() == DialogResult.OK)
            {
                ShowSafetyWarning();
                switch (radioParameterForm.Setting)
                {
                    case 0:
                        iRemoterFTN.ZMoveDiag (ServerLibEnum.MotorLocations.MotorATCW);
                        break;
                    case 1:
                        iRemoterFTN.ZMoveDiag (ServerLibEnum.MotorLocations.MotorCCW);
                        break;
                }
                    
            }
        }

        /// <summary>
        /// Uses the same preselection rule, based on ZPAxisLocation. The ZP axis is driven through
        /// ZPrimeMoveDiag with its own location enum.
        /// </summary>
        private void ZPMotor_Click(object sender, System.EventArgs e)
        {
            RadioParameterForm radioParameterForm = new RadioParameterForm(Identity.Info(), "HelpID_RotaryMechanism");

            radioParameterForm.Text = Resources.GetString("SM_ZpMotor");
            radioParameterForm.Prompt = Resources.GetString("SM_MoveZpMotor_Prompt");
            radioParameterForm.Option1 = Resources.GetString("SM_ToHomeSensor");
            radioParameterForm.Option2 = Resources.GetString("SM_OffHomeSensor");
            if (this.ZPAxisLocation == ServerLibEnum.AxisLocations.AxisOffHomePos)
                radioParameterForm.Setting = 0;
            else if (this.ZPAxisLocation == ServerLibEnum.AxisLocations.AxisAtHomePos)
                radioParameterForm.Setting = 1;

            if (radioParameterForm.ShowDialog() == DialogResult.OK)
            {
                ShowSafetyWarning();
                switch (radioParameterForm.Setting)
                {
                    case 0:
                        iRemoterFTN.ZPrimeMoveDiag(ServerLibEnum.ZPrimeAxisLocations.ZPrimeAxisAtHomePos);
                        break;
                    case 1:
                        iRemoterFTN.ZPrimeMoveDiag(ServerLibEnum.ZPrimeAxisLocations.ZPrimeAxisOffHomePos);
                        break;
                }
            }
        }

        /// <summary>
        /// Each location label passes its own localized name, which SetNeedleLocation uses as the
        /// dialog title and the preselected choice.
        /// </summary>
        private void V1Location_Click(object sender, System.EventArgs e)
        {
            SetNeedleLocation(Resources.GetString("SM_V1"));
        }

        private void V2Location_Click(object sender, System.EventArgs e)
        {
            SetNeedleLocation(Resources.GetString("SM_V2"));
        }

        private void V3Location_Click(object sender, System.EventArgs e)
        {
            SetNeedleLocation(Resources.GetString("SM_V3"));
        }

        private void V4Location_Click(object sender, System.EventArgs e)
        {
            SetNeedleLocation(Resources.GetString("SM_V4"));
        }

        private void WashLocation_Click(object sender, System.EventArgs e)
        {
            SetNeedleLocation(Resources.GetString("SM_Wash"));
        }

        private void SealLocation_Click(object sender, System.EventArgs e)
        {
            SetNeedleLocation(Resources.GetString("SM_Seal"));
        }

        private void DrainLocation_Click(object sender, System.EventArgs e)
        {
            SetNeedleLocation(Resources.GetString("SM_Drain"));
        }

        private void ZPStatusDetail_Click(object sender, System.EventArgs e)
        {
            // Does nothing until a status has arrived; throws if the element is missing;
            // there is no catch here.
            if (this.root == null)
                return;
            ShowDetail(true, 0, Resources.GetString("SM_LostSteps")+ this.root["LastLostStepsZp"].InnerText);
        }

        /// <summary>
        /// Same guard as the ZP detail, reading the LastLostStepsZ element.
        /// </summary>
        private void ZStatusDetail_Click(object sender, System.EventArgs e)
        {
            if (this.root == null)
                return;
            ShowDetail(true, 0, Resources.GetString("SM_LostSteps")+ this.root["LastLostStepsZ"].InnerText);
        }

		#region Toolbar button delegates	

		/// <summary>
		/// Acts as a toggle. If the remote system is exclusive, it releases interactive control and
		/// resets the autosampler. Otherwise it requests interactive control.
		/// </summary>
		private void ControlToolBarButton_Click(object sender, System.EventArgs e)
		{
            if (Globals.Remote.RemoteSystem.IsExclusive)
                ReleaseAndReset();
            else
                Globals.Remote.RemoteSystem.RequestInteractive();
        }

        private void StopFlowToolBarButton_Click(object sender, System.EventArgs e)
		{
			rFTNGlobals.StopPump();
		}

		#endregion

		#region Realtime thread delegates
		
		/// <summary>
		/// Receives the string produced by RealTimeThreadEvent, or null when there is no remote or
		/// the fetch failed; in that case the LEDs are cleared by passing null to SetLeds.
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			try 
			{
                if (this.iRemoterFTN != null && oStatusXml != null)
                {
                    // Offline is applied again after the try block, so it is set even when parsing
                    // throws.
                    Offline = isOffline;

                    XmlDocument root = new XmlDocument();
                    root.LoadXml((string)oStatusXml);
                    this.root = root.DocumentElement;

                    topForm.SetLeds(this, root, powerLed, statusLed);

                    // Image index 1 marks that the remote system holds exclusive control; index 0
                    // marks that it does not.
                    toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ActivateSchematic, Globals.Remote.RemoteSystem.IsExclusive ? 1 : 0);
                    // Compares the State text with the localized name of the initializing state;
                    // while initializing, the schematic button stays disabled.
                    bool bInit = (this.root["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0"));
                    // When the status reports exclusive, the form is marked Exclusive only if this
                    // remote system does not hold it, and the button is enabled only if it does.
                    // When the status is not exclusive, the form is marked Exclusive and the
                    // button depends only on bInit.
                    if (this.root["IsExclusive"].InnerText == "true")
                    {
                        Exclusive = !Globals.Remote.RemoteSystem.IsExclusive;

                        toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, (!bInit && Globals.Remote.RemoteSystem.IsExclusive));
                    }
                    else
                    {
                        Exclusive = true;
                        toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !bInit);
                    }

                    // Sensor text must be exactly "true" to count as set. A missing element throws
                    // a NullReferenceException, which is logged, and the remaining LED and
                    // location updates and ManageFlowButtons are skipped. For example,
                    // ZaxisHomeSensor "true" makes ZHomeLED green and sets ZAxisLocation to
                    // AtHomePos, so the next ZMotor click preselects option 1.
                    SetLED(this.ZPHomeLED, this.root["ZPaxisHomeSensor"].InnerText);
                    SetLED(this.ZHomeLED, this.root["ZaxisHomeSensor"].InnerText);
                    SetLED(this.RHomeLED, this.root["RaxisHomeSensor"].InnerText);
                    SetLED(this.ZPFootLED, this.root["ZPaxisTopSensor"].InnerText);
                    this.ZPAxisLocation = GetAxisLocation(this.root["ZPaxisHomeSensor"].InnerText);
                    this.ZAxisLocation = GetAxisLocation(this.root["ZaxisHomeSensor"].InnerText);
                    this.RAxisLocation = GetAxisLocation(this.root["RaxisHomeSensor"].InnerText);
                    this.ZPTopSensor = GetAxisLocation(this.root["ZPaxisTopSensor"].InnerText);
                    
                }
                else
                    topForm.SetLeds(this, null, powerLed, statusLed);
                Globals.ManageFlowButtons(this, toolbar); //toolbar button instead of menu item
			}
			catch( Exception ex)
			{
				TraceLog.WriteException(ex, "Error in rFTNRotaryMechanismForm.realtimeThread_DisplayStatusDataEvent");
			}
            Offline = isOffline;
		}
		
        /// <summary>
        /// Polling half of the realtime pair. The out value is cleared first, so a missing remote
        /// or a failed fetch hands null to the display handler.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;
            if (this.iRemoterFTN == null)
                return;
            try
            {
                if (this.iRemoterFTN != null)
                {
                    //get the status
                    string statusHash = this.iRemoterFTN.AutosamplerStatusXml;
                    // The online check runs after the status fetch. If the fetch throws, isOffline
                    // keeps its previous value.
                    statusObject = statusHash;

                    //we didn't disappear:
                    isOffline = !InstrumentGlobals<Rotary>.IsOnline(InstrumentID);
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex, "Error in rFTNRotaryMechanismForm.realtimeThread_RealTimeThreadEvent");
            }
        }
		
	#endregion
        /// <summary>
        /// Offers nine needle positions. The clicked location is preselected and also replaces the
        /// title set two lines earlier.
        /// </summary>
        private void SetNeedleLocation(string currentLocation)
        {
            ListParameterForm listParameterForm = new ListParameterForm(Identity.Info(), "HelpID_RotaryMechanism");

            listParameterForm.Text = Resources.GetString("SM_NeedlePosition");
            listParameterForm.Prompt = Resources.GetString("SM_MoveNeedleTo");
            listParameterForm.AddChoice(Resources.GetString("SM_Drain"));
            listParameterForm.AddChoice(Resources.GetString("SM_Wash"));
            listParameterForm.AddChoice(Resources.GetString("SM_Seal"));
            listParameterForm.AddChoice(Resources.GetString("SM_V1"));
            listParameterForm.AddChoice(Resources.GetString("SM_V2"));
            listParameterForm.AddChoice(Resources.GetString("SM_V3"));
            listParameterForm.AddChoice(Resources.GetString("SM_V4"));
            listParameterForm.AddChoice(Resources.GetString("SM_FootSensor"));
            listParameterForm.AddChoice(Resources.GetString("SM_PierceVial"));
            listParameterForm.Text = currentLocation;
            listParameterForm.Setting = currentLocation;

            if (listParameterForm.ShowDialog() == DialogResult.OK)
            {
                ShowSafetyWarning();
                ServerLibEnum.NeedlePosition needlePosition = ServerLibEnum.NeedlePosition.NeedlePositionDrain;

                // The chosen text is matched against the same localized strings with a
                // culture-sensitive CompareTo. If no string matches, the Drain default remains.
                if (listParameterForm.Setting.CompareTo(Resources.GetString("SM_Drain")) == 0)
                    needlePosition = ServerLibEnum.NeedlePosition.NeedlePositionDrain;
                else if (listParameterForm.Setting.CompareTo(Resources.GetString("SM_Wash")) == 0)
                    needlePosition = ServerLibEnum.NeedlePosition.NeedlePositionWash;
                else if (listParameterForm.Setting.CompareTo(Resources.GetString("SM_Seal")) == 0)
                    needlePosition = ServerLibEnum.NeedlePosition.NeedlePositionSeal;
                else if (listParameterForm.Setting.CompareTo(Resources.GetString("SM_V1")) == 0)
                    needlePosition = ServerLibEnum.NeedlePosition.NeedlePositionV1;
                else if (listParameterForm.Setting.CompareTo(Resources.GetString("SM_V2")) == 0)
                    needlePosition = ServerLibEnum.NeedlePosition.NeedlePositionV2;
                else if (listParameterForm.Setting.CompareTo(Resources.GetString("SM_V3")) == 0)
                    needlePosition = ServerLibEnum.NeedlePosition.NeedlePositionV3;
                else if (listParameterForm.Setting.CompareTo(Resources.GetString("SM_V4")) == 0)
                    needlePosition = ServerLibEnum.NeedlePosition.NeedlePositionV4;
                else if (listParameterForm.Setting.CompareTo(Resources.GetString("SM_FootSensor")) == 0)
                    needlePosition = ServerLibEnum.NeedlePosition.NeedlePositionFootSensor;
                else if (listParameterForm.Setting.CompareTo(Resources.GetString("SM_PierceVial")) == 0)
                    needlePosition = ServerLibEnum.NeedlePosition.NeedlePositionPierceVial;

                iRemoterFTN.SetNeedlePosition(needlePosition);
            }
        }

        /// <summary>
        /// Any text other than exactly "true", including "True" or empty, turns the LED off.
        /// </summary>
        private void SetLED(ConsoleStatusLED led, string s  )
        {
            if (s == "true")
                led.Mode = ElveZa.LED.Mode.Green;
            else
                led.Mode = ElveZa.LED.Mode.Off;

        }
        /// <summary>
        /// Follows the same exact "true" rule as SetLED; the initial value is always overwritten.
        /// </summary>
        private ServerLibEnum.AxisLocations GetAxisLocation(string s)
        {
            ServerLibEnum.AxisLocations result = ServerLibEnum.AxisLocations.AxisAtHomePos;
            if (s == "true")
                result = ServerLibEnum.AxisLocations.AxisAtHomePos ;
            else
                result = ServerLibEnum.AxisLocations.AxisOffHomePos ;

            return result;

        }
        /// <summary>
        /// The hide flag is cleared even when control is not interactive. The release, autosampler
        /// reset and warning box happen only while interactive, and control is released before the
        /// reset.
        /// </summary>
        private void ReleaseAndReset()
        {
            // Make sure this flag is reset so the warning dialog always appears after returning to noninteractive mode
            if (null != warningDlg)
                warningDlg.hideMessage.Checked = false;

            string sMsg = string.Format(Resources.GetString("ReturningToNonInteractiveMode"), Resources.GetString("InstrumentName"));
            string sTitle = Resources.GetString("InstrumentName") + " "+ Resources.GetString("Interactive");

            if (Globals.Remote.RemoteSystem.IsInteractive)
            {
                Globals.Remote.RemoteSystem.ReleaseInteractive();
                iRemoterFTN.ResetAutosampler();
                AcquityMessageBox.Show(sMsg, sTitle, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
            }
        }
        private void ShowSafetyWarning()
        {
            // Created lazily and reused, so once the user ticks hideMessage the dialog is skipped
            // until ReleaseAndReset clears it.
            if (this.warningDlg == null)
                this.warningDlg = new SMWarnAxisMove();
            if (!this.warningDlg.hideMessage.Checked)
                this.warningDlg.ShowDialog();
        }

        private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Bitmap bmp = (Bitmap)this.pictureBox1.Image;
            ImageAttributes imageAttributes;
            ColorMap[] map = new ColorMap[1];
            for (int i = 0; i < map.Length; ++i)
                map[i] = new ColorMap();
            map[0].OldColor = bmp.GetPixel(0, 0); //upper left of image
            map[0].NewColor = ConsoleStyles.GetColor(BackgroundStyleType.Drawer);

            imageAttributes = new ImageAttributes();
            imageAttributes.SetRemapTable(map);

            e.Graphics.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, imageAttributes);
        }
        /// <summary>
        /// Hides the popup before showing it again, so a repeated click moves it. The size argument
        /// is used only when the popup is first created, and doShow false just hides it.
        /// </summary>
        private void ShowDetail(bool doShow, int size, string detail)
        {
            if (this.info == null)
                this.info = new ComponentInfo(true, size);
            if (info.Visible)
                this.info.Hide();

            if (doShow)
            {
                Point point = new Point(Cursor.Position.X, Cursor.Position.Y);
                // Centres the popup on the cursor; for a cursor at (500, 300) and a 200x100 popup,
                // it is placed at (400, 250).
                point.Offset(-(this.info.Width) / 2, -(this.info.Height) / 2);
                this.info.Location = point;

                this.info.SetText(detail);
                this.info.Display(true);
            }
        }

        /// <summary>
        /// Fetches the remote Name once and caches it only when non-empty. Exceptions are swallowed
        /// and the empty value is returned, so the next call retries.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(instrumentID))
                    {
                        if (this.iRemoterFTN != null)
                            instrumentID = this.iRemoterFTN.Name;
                    }
                }
                catch //Do not throw
                {
                }
                return instrumentID;
            }
        }
	}
}//end of namespace
