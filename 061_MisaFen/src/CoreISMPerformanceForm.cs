/*
 * Shows a pump's performance readings (compression-to-decompression ratio, compressibility and
 * pressure ripple min, max and delta) plus power and status LEDs, refreshed from status XML that
 * an instrument supplies. The two-argument constructor attaches the form to a top form's menu and
 * toolbar and subscribes to a RealtimeThread's two events. One handler reads the instrument's
 * PumpStatusXml into an out object. The other takes a status object, parses it as XML and fills
 * the labels and LEDs. Activation turns RealtimeThread updates on and deactivation turns them off.
 */
namespace MisaFen
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using Crownwood.DotNetMagic.Controls;
    using Crownwood.DotNetMagic.Docking;
    using Crownwood.DotNetMagic.Menus;
    using ElveZa;
    using ElveZa.Remote;
    using INSTRUMENTIFCLib;
    /// <summary>
    /// Summary description for PerformanceForm.
    /// </summary>
    [ComVisible(false)]
    public class CoreISMPerformanceForm : ElveZa.ConsoleForm
    {
        ConsolePanel panel3;
        ConsoleLabel label28;
        ConsoleLabel label5;
        ConsoleLabel label10;
        ConsoleLabel label26;
        ConsolePanel panel1;
        ConsoleLabel label4;
        ConsoleLabel label6;
        ConsoleLabel CDRatioLeft;
        ConsoleLabel CompressibilityLeft;

        ConsoleLabel minRipple;
        ConsoleLabel maxRipple;
        ConsoleLabel deltaRipple;
        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
        /// <summary>
        /// Assigned only by the two-argument constructor; the Activated and Deactivate handlers use
        /// it.
        /// </summary>
        RealtimeThread realtimeThread = null;
        private ConsolePanel ledPanel;
        private ConsoleStatusLED statusLed;
        private ConsoleLabel pumpState;
        private ConsoleLabel power;
        private ConsoleStatusLED powerLed;
        ConsoleLabel rippleBox;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Source of the online and exclusive flags and of the status XML; null when the
        /// parameterless constructor is used.
        /// </summary>
        private IRemoteISM iRemoteISM = null;
        private CoreISMTopForm topForm;
        public ConsoleToolBar toolbar = null;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        /// <summary>
        /// Used only for its StringToMode conversion of the LedState text; created before
        /// InitializeComponent.
        /// </summary>
        private ElveZa.ConsoleStatusLED statusLEDResource;

        /// <summary>
        /// Builds the controls only, with no instrument, menu or update thread; any exception is
        /// logged.
        /// </summary>
        public CoreISMPerformanceForm()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        /// <summary>
        /// InitializeComponent must run before topMenu and the form are styled. The thread is
        /// created last, after iRemoteISM and topForm are set, which its handlers read. Exceptions
        /// here are swallowed without logging.
        /// </summary>
        public CoreISMPerformanceForm(IRemoteISM iRemote, CoreISMTopForm pumpForm)
        {
            try
            {
                this.statusLEDResource = new ConsoleStatusLED();

                InitializeComponent();
                this.iRemoteISM = iRemote;
                topMenu = pumpForm.AddMenu(this, iRemote);
                toolbar = pumpForm.AddToolbar(this);
                topForm = pumpForm;
                topMenu.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Window);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.Header2);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Window);
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Window);
                ConsoleStyles.ChangeFont(this, FontStyleType.Header2);

                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
              
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Disposes designer components only when disposing is true; base disposal runs either way,
        /// and exceptions are swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreISMPerformanceForm));
            this.panel3 = new ConsolePanel();
            this.CompressibilityLeft = new ConsoleLabel();
            this.CDRatioLeft = new ConsoleLabel();
            this.label6 = new ConsoleLabel();
            this.label4 = new ConsoleLabel();
            this.label28 = new ConsoleLabel();
            this.label5 = new ConsoleLabel();
            this.minRipple = new ConsoleLabel();
            this.label10 = new ConsoleLabel();
            this.maxRipple = new ConsoleLabel();
            this.deltaRipple = new ConsoleLabel();
            this.label26 = new ConsoleLabel();
            this.panel1 = new ConsolePanel();
            this.rippleBox = new ConsoleLabel();
            this.ledPanel = new ConsolePanel();
            this.powerLed = new ConsoleStatusLED();
            this.statusLed = new ConsoleStatusLED();
            this.pumpState = new ConsoleLabel();
            this.power = new ConsoleLabel();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CompressibilityLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CDRatioLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minRipple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxRipple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deltaRipple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rippleBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumpState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.panel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.panel3.ConsoleFontStyle = ElveZa.FontStyleType.Primary;
            this.panel3.Controls.Add(this.CompressibilityLeft);
            this.panel3.Controls.Add(this.CDRatioLeft);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label28);
            this.panel3.Exclusive = false;
            this.panel3.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.panel3.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.Offline = false;
            this.panel3.RoundedCorners = true;
            this.panel3.TabIndex = 163;
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // CompressibilityLeft
            // 
            this.CompressibilityLeft.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.CompressibilityLeft.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.CompressibilityLeft.ConsoleFontStyle = ElveZa.FontStyleType.SmallHeader2;
            this.CompressibilityLeft.DecimalPlaces = 2;
            this.CompressibilityLeft.Exclusive = false;
            this.CompressibilityLeft.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.CompressibilityLeft.ForeColor = System.Drawing.Color.Navy;
            this.CompressibilityLeft.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.CompressibilityLeft, "CompressibilityLeft");
            this.CompressibilityLeft.Name = "CompressibilityLeft";
            this.CompressibilityLeft.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.CompressibilityLeft.Offline = false;
            this.CompressibilityLeft.TabIndex = 137;
            this.CompressibilityLeft.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.CompressibilityLeft.WordWrap = false;
            // 
            // CDRatioLeft
            // 
            this.CDRatioLeft.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.CDRatioLeft.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.CDRatioLeft.ConsoleFontStyle = ElveZa.FontStyleType.SmallHeader2;
            this.CDRatioLeft.DecimalPlaces = 2;
            this.CDRatioLeft.Exclusive = false;
            this.CDRatioLeft.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.CDRatioLeft.ForeColor = System.Drawing.Color.Navy;
            this.CDRatioLeft.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.CDRatioLeft, "CDRatioLeft");
            this.CDRatioLeft.Name = "CDRatioLeft";
            this.CDRatioLeft.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.CDRatioLeft.Offline = false;
            this.CDRatioLeft.TabIndex = 135;
            this.CDRatioLeft.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.CDRatioLeft.WordWrap = false;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.label6.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.label6.ConsoleFontStyle = ElveZa.FontStyleType.SmallHeader;
            this.label6.DecimalPlaces = -1;
            this.label6.Exclusive = false;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
            this.label6.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.label6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.label6.Offline = false;
            this.label6.TabIndex = 134;
            this.label6.WordWrap = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.label4.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.label4.ConsoleFontStyle = ElveZa.FontStyleType.SmallHeader;
            this.label4.DecimalPlaces = -1;
            this.label4.Exclusive = false;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
            this.label4.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.label4.Offline = false;
            this.label4.TabIndex = 133;
            this.label4.WordWrap = false;
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.label28.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.label28.ConsoleFontStyle = ElveZa.FontStyleType.Header3;
            this.label28.DecimalPlaces = -1;
            this.label28.Exclusive = false;
            this.label28.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label28.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
            this.label28.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.label28.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.label28.Offline = false;
            this.label28.TabIndex = 130;
            this.label28.WordWrap = false;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.label5.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.label5.ConsoleFontStyle = ElveZa.FontStyleType.SmallHeader;
            this.label5.DecimalPlaces = -1;
            this.label5.Exclusive = false;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
            this.label5.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.label5.Offline = false;
            this.label5.TabIndex = 0;
            this.label5.WordWrap = false;
            // 
            // minRipple
            // 
            this.minRipple.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.minRipple.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.minRipple.ConsoleFontStyle = ElveZa.FontStyleType.SmallHeader2;
            this.minRipple.DecimalPlaces = 0;
            this.minRipple.Exclusive = false;
            this.minRipple.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.minRipple.ForeColor = System.Drawing.Color.Navy;
            this.minRipple.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.minRipple, "minRipple");
            this.minRipple.Name = "minRipple";
            this.minRipple.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.minRipple.Offline = false;
            this.minRipple.TabIndex = 0;
            this.minRipple.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.minRipple.WordWrap = false;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.label10.ConsoleFontStyle = ElveZa.FontStyleType.SmallHeader;
            this.label10.DecimalPlaces = -1;
            this.label10.Exclusive = false;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
            this.label10.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.label10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.label10.Offline = false;
            this.label10.TabIndex = 0;
            this.label10.WordWrap = false;
            // 
            // maxRipple
            // 
            this.maxRipple.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.maxRipple.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.maxRipple.ConsoleFontStyle = ElveZa.FontStyleType.SmallHeader2;
            this.maxRipple.DecimalPlaces = 0;
            this.maxRipple.Exclusive = false;
            this.maxRipple.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.maxRipple.ForeColor = System.Drawing.Color.Navy;
            this.maxRipple.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.maxRipple, "maxRipple");
            this.maxRipple.Name = "maxRipple";
            this.maxRipple.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.maxRipple.Offline = false;
            this.maxRipple.TabIndex = 0;
            this.maxRipple.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.maxRipple.WordWrap = false;
            // 
            // deltaRipple
            // 
            this.deltaRipple.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.deltaRipple.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.deltaRipple.ConsoleFontStyle = ElveZa.FontStyleType.SmallHeader2;
            this.deltaRipple.DecimalPlaces = 0;
            this.deltaRipple.Exclusive = false;
            this.deltaRipple.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.deltaRipple.ForeColor = System.Drawing.Color.Navy;
            this.deltaRipple.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.deltaRipple, "deltaRipple");
            this.deltaRipple.Name = "deltaRipple";
            this.deltaRipple.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.deltaRipple.Offline = false;
            this.deltaRipple.TabIndex = 0;
            this.deltaRipple.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.deltaRipple.WordWrap = false;
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.label26.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.label26.ConsoleFontStyle = ElveZa.FontStyleType.SmallHeader;
            this.label26.DecimalPlaces = -1;
            this.label26.Exclusive = false;
            this.label26.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label26.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
            this.label26.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            this.label26.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.label26.Offline = false;
            this.label26.TabIndex = 0;
            this.label26.WordWrap = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.panel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.panel1.ConsoleFontStyle = ElveZa.FontStyleType.Primary;
            this.panel1.Controls.Add(this.rippleBox);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.maxRipple);
            this.panel1.Controls.Add(this.deltaRipple);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.minRipple);
            this.panel1.Exclusive = false;
            this.panel1.Font = new System.Drawing.Font("Courier New", 12F);
            this.panel1.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Offline = false;
            this.panel1.RoundedCorners = true;
            this.panel1.TabIndex = 164;
            // 
            // rippleBox
            // 
            this.rippleBox.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.rippleBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.PrimaryControl;
            this.rippleBox.ConsoleFontStyle = ElveZa.FontStyleType.Header3;
            this.rippleBox.DecimalPlaces = -1;
            this.rippleBox.Exclusive = false;
            this.rippleBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.rippleBox.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
            this.rippleBox.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.rippleBox, "rippleBox");
            this.rippleBox.Name = "rippleBox";
            this.rippleBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.rippleBox.Offline = false;
            this.rippleBox.TabIndex = 132;
            this.rippleBox.WordWrap = false;
            // 
            // ledPanel
            // 
            this.ledPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Primary;
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Controls.Add(this.statusLed);
            this.ledPanel.Controls.Add(this.pumpState);
            this.ledPanel.Controls.Add(this.power);
            this.ledPanel.Exclusive = false;
            this.ledPanel.Font = new System.Drawing.Font("Courier New", 12F);
            this.ledPanel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            this.ledPanel.TabIndex = 165;
            // 
            // powerLed
            // 
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = ElveZa.LED.Mode.Off;
            this.powerLed.Name = "powerLed";
            this.powerLed.TabIndex = 166;
            // 
            // statusLed
            // 
            resources.ApplyResources(this.statusLed, "statusLed");
            this.statusLed.Mode = ElveZa.LED.Mode.Off;
            this.statusLed.Name = "statusLed";
            this.statusLed.TabIndex = 73;
            this.statusLed.TabStop = false;
            // 
            // pumpState
            // 
            this.pumpState.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
            this.pumpState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.pumpState.ConsoleFontStyle = ElveZa.FontStyleType.Header1;
            this.pumpState.DecimalPlaces = -1;
            this.pumpState.Exclusive = false;
            this.pumpState.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.pumpState.ForeColor = System.Drawing.Color.Navy;
            this.pumpState.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.pumpState, "pumpState");
            this.pumpState.Name = "pumpState";
            this.pumpState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.pumpState.Offline = false;
            this.pumpState.TabIndex = 67;
            this.pumpState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pumpState.WordWrap = false;
            // 
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.Header1;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            this.power.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.power, "power");
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.power.Offline = false;
            this.power.TabIndex = 74;
            this.power.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.power.WordWrap = false;
            // 
            // CoreISMPerformanceForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.ledPanel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "CoreISMPerformanceForm";
            this.Tag = "Pump";
            this.Deactivate += new System.EventHandler(this.PerformanceForm_Deactivate);
            this.Activated += new System.EventHandler(this.PerformanceForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CompressibilityLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CDRatioLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minRipple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxRipple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deltaRipple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rippleBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumpState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Caption is prefix resource + current units + suffix, e.g. with units "bar" it reads
        /// prefix + "bar" + suffix. It is called on every activation, so a units change shows the
        /// next time the form is activated.
        /// </summary>
        void LocalizePressureUnits() 
		{
			string localizedPressureUnits = Globals.PressureUnits;
			rippleBox.Text = Resources.GetString("TopForm_PressureRipplePrefix") + localizedPressureUnits + Resources.GetString("Schematic_PressureRippleSuffix");
		}
        /// <summary>
        /// Opens a modal log-entry dialog with this instrument's name preselected.
        /// </summary>
        private void menuItem24_Click(object sender, System.EventArgs e)
        {
            AddLogEntry f1 = new AddLogEntry();
            f1.SelectedInstrument = iRemoteISM.Name;
            f1.ShowDialog();
        }

        private void CDRatioB_Click(object sender, System.EventArgs e)
        {

        }

        private void CompressibilityB_Click(object sender, System.EventArgs e)
        {

        }

        private void label3_Click(object sender, System.EventArgs e)
        {

        }

        private void panel3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Offline is refreshed on every call. Exclusive is updated only while online, so it keeps
        /// its last value when offline. A null status resets the LEDs through _SetLeds but leaves
        /// the labels with their last text.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            try
            {
                Offline = !iRemoteISM.IsOnLine;
                if (!Offline)
                    Exclusive = iRemoteISM.IsExclusive;
                if (oStatusXml != null)
                {
                    // A non-string object or malformed XML throws and is logged. A missing element
                    // makes its indexer return null, which stops the remaining label updates.
                    string sStatusXml = (string)oStatusXml;
                    System.Xml.XmlDocument doc = new XmlDocument();
                    doc.LoadXml(sStatusXml);
                    System.Xml.XmlNode xmlNode = doc.DocumentElement;
                    BRADERELGlobals.SetPumpButtons(iRemoteISM, toolbar);
                    this.topForm._SetLeds(this, doc, powerLed, statusLed);
                    CDRatioLeft.Text = xmlNode["CompressionToDecompressionRatio"].InnerText;
                    CompressibilityLeft.Text = xmlNode["Compressibility"].InnerText;
                    // Pressure values pass through LocalizePressure; the ratio and compressibility
                    // on the lines above are shown as received.
                    minRipple.Text = Globals.LocalizePressure(xmlNode["PressureRippleMin"].InnerText);
                    maxRipple.Text = Globals.LocalizePressure(xmlNode["PressureRippleMax"].InnerText);
                    deltaRipple.Text = Globals.LocalizePressure(xmlNode["PressureRippleDelta"].InnerText);
                    // Runs after _SetLeds, so the LedState element decides the final status LED
                    // mode.
                    this.statusLed.Mode = statusLEDResource.StringToMode(xmlNode["LedState"].InnerText);
                }
                else
                    this.topForm._SetLeds(this, null, powerLed, statusLed);

            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }

        }

        private void PerformanceForm_Activated(object sender, System.EventArgs e)
        {
			// Updates run only while this form is active, and the ripple caption is refreshed with
			// the current units.
			realtimeThread.EnableUpdates = true;
			this.LocalizePressureUnits();
			F1HelpFilter.SetHelpID(this, BRADERELGlobals.HelpFile, "/Maintaining_the_Isocratic_Solvent_Manager/performance_troubleshoot.htm");
        }

        private void PerformanceForm_Deactivate(object sender, System.EventArgs e)
        {
            // Stops updates and restores the default F1 help topic.
            realtimeThread.EnableUpdates = false;
			F1HelpFilter.SetDefaultHelpID();
        }

        /// <summary>
        /// Leaves statusObject null when there is no instrument or when reading PumpStatusXml
        /// throws; the exception is logged.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;
            try
            {
                if (iRemoteISM != null)
                {
                    string pumpStatusXml = iRemoteISM.PumpStatusXml;

                    statusObject = pumpStatusXml;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
    }
}
