/*
 * Shows the live state of an SFC manager device as a schematic and lets the user change its
 * valves, heater, pressure and power. The RealtimeThread polls through
 * realtimeThread_RealTimeThreadEvent, which reads a status XML string from IRemoteSFC.
 * realtimeThread_DisplayStatusDataEvent then parses that string and updates the labels, the LEDs,
 * the form's Exclusive flag and the toolbar button. Clicking a value label opens a dialog, but
 * only while the device is online, and sends the chosen value back through IRemoteSFC. Activating
 * the form turns polling on. Deactivating it turns polling off and gives up interactive mode.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Samples;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;

namespace ElveZa
{
    /// <summary>
    /// Summary description for SFCSchematicForm.
    /// </summary>
    [ComVisible(false)]
    public class SFCSchematicForm : ConsoleForm
	{
        #region Instance Data

        // GDI.
        private Bitmap overTempOkBm;
        private Bitmap overTempErrorBm;

	    /// <summary>
	    /// Supplies the help sub-file name used to build helpFile, and is handed to each
	    /// ParameterForm dialog.
	    /// </summary>
	    private IdentityInfo identityInfo = Identity.Info();	
        private ComponentInfo info=null;

        // Objects.
        private IRemoteSFC iRemoteSFC;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Polls the device; the Activated, Deactivate and Dispose handlers switch its updates on
        /// and off through EnableUpdates.
        /// </summary>
        private RealtimeThread realtimeThread;
        /// <summary>
        /// Owner of this form; supplies the top menu and sets the power and status LEDs from each
        /// status document.
        /// </summary>
        private SFCManagerTopForm sfcManagerTopForm;

        // Panels.
        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;

        // Tool bars.
        public ConsoleToolBar toolbar;
        private bool initialized;
        private ConsolePanel schematicPanel;

        /// <summary>
        /// Document element of the most recent status XML, replaced on every poll that returns
        /// data.
        /// </summary>
        private System.Xml.XmlNode root;

        private ConsolePanel ledPanel;
        private ConsoleLabel state;
        private ConsoleLabel power;
        private ConsoleStatusLED statusLed;
        private ConsoleStatusLED powerLed;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ConsoleLabel inletPressure;
        private ConsoleLabel label8;
        private System.Windows.Forms.PictureBox powerSupplyState;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ConsoleLabel consoleLabel6;
        private ConsoleLabel consoleLabel5;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel consoleLabel7;
        private ConsoleLabel consoleLabel10;
        private ConsoleLabel consoleLabel9;
        private ConsoleLabel pressure;
        private ConsoleLabel injectorValveState;
        private ConsoleLabel shutoffValveState;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel consoleLabel11;
        private ConsoleLabel consoleLabel12;
        private ConsoleLabel label42;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel consoleLabel14;
        private ConsoleLabel abprPressureSetPoint;
        private ConsoleLabel dutyCyclePowerSetPoint;
        private ConsoleLabel heaterTemp;
        private ConsoleLabel ventValveState;
        private ConsoleLabel heater;
        private ConsoleLabel consoleLabel18;
        private ConsoleLabel Run;
        private ConsoleLabel consoleLabel15;
        private ConsoleLabel consoleLabel19;
        private ConsoleLabel consoleLabel13;
        private ConsoleLabel consoleLabel20;

        /// <summary>
        /// Static, so every instance shares the last value written by the two-argument constructor;
        /// dialogs and the F1 help filter use it as the help file prefix.
        /// </summary>
        private static string helpFile = "";
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SFCSchematicForm class.
        /// </summary>
        /// <status>Incomplete</status>
        public SFCSchematicForm()
        {
            // Builds the controls only: no remote interface, polling thread, menu or toolbar are
            // set up, so the polling and click paths need the other constructor.
            try
            {
                InitializeComponent();
            }
            catch(Exception ex)
            {
                //Report the Exception, if anything else goes wrong
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Initializes a new instance of the SFCSchematicForm class.
        /// </summary>
        /// <param name="sfcTopForm">The top-level form.</param>
        /// <param name="iRemote">The IRemoteSFC interface to use.</param>
        /// <status>Incomplete</status>
        public SFCSchematicForm(SFCManagerTopForm sfcTopForm, IRemoteSFC iRemote)
        {
            try
            {
                InitializeComponent();
                // For a help sub-file named "X" this yields "X.chm::", to which each caller
                // appends a topic path.
                helpFile = string.Format("{0}.chm::", identityInfo.HelpSubFile);
                // Save references.
                sfcManagerTopForm = sfcTopForm;
                String percentSign = Resources.GetString("PercentSign");
                iRemoteSFC = iRemote;
                string modName = "ElveZa.CommonForms";
                overTempOkBm = ResourceHelper.LoadBitmap(modName, "ElveZa.Images.OverTemp.gif", new Point(0,0));
                overTempErrorBm = ResourceHelper.LoadBitmap(modName, "ElveZa.Images.OverTempError.gif", new Point(0,0));

                // Set up the panels.
                topMenu = sfcManagerTopForm.AddMenu(this);
                toolbar = AddToolbar(this);

                // Set realtime data polling event.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent +=new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent +=new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

                // Applies the console background and font styles to the form and the menu once the
                // controls exist.
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Softkey1);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Softkey1);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.MessageBold);
            }
            catch(Exception ex)
            {
                //Report the Exception, if anything else goes wrong
                TraceLog.WriteException(ex);
            }
        }
        #endregion

        #region Instance Methods


        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.Form and optionally
        /// releases the managed resources).
        /// </summary>
        /// <status>Incomplete</status>
        protected override void Dispose(bool disposing)
        {
            // Shut down realtime
            try
            {
                // Stops polling and detaches both handlers before any component is disposed, so no
                // further status events are routed to this form.
                realtimeThread.EnableUpdates = false;
                realtimeThread.DisplayStatusDataEvent-=new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent-=new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

                if (disposing && components != null)
                {
                    components.Dispose();
                }
                // Sits inside the try block, so an exception from the steps above is swallowed and
                // base.Dispose is not reached.
                base.Dispose(disposing);
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// <status>Incomplete</status>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SFCSchematicForm));
            this.schematicPanel = new ConsolePanel();
            this.consoleLabel20 = new ConsoleLabel();
            this.consoleLabel19 = new ConsoleLabel();
            this.consoleLabel13 = new ConsoleLabel();
            this.consoleLabel18 = new ConsoleLabel();
            this.heater = new ConsoleLabel();
            this.ventValveState = new ConsoleLabel();
            this.consoleLabel15 = new ConsoleLabel();
            this.heaterTemp = new ConsoleLabel();
            this.dutyCyclePowerSetPoint = new ConsoleLabel();
            this.abprPressureSetPoint = new ConsoleLabel();
            this.consoleLabel14 = new ConsoleLabel();
            this.consoleLabel8 = new ConsoleLabel();
            this.label42 = new ConsoleLabel();
            this.consoleLabel12 = new ConsoleLabel();
            this.consoleLabel1 = new ConsoleLabel();
            this.consoleLabel11 = new ConsoleLabel();
            this.injectorValveState = new ConsoleLabel();
            this.shutoffValveState = new ConsoleLabel();
            this.consoleLabel10 = new ConsoleLabel();
            this.consoleLabel9 = new ConsoleLabel();
            this.pressure = new ConsoleLabel();
            this.consoleLabel7 = new ConsoleLabel();
            this.consoleLabel6 = new ConsoleLabel();
            this.consoleLabel5 = new ConsoleLabel();
            this.consoleLabel4 = new ConsoleLabel();
            this.consoleLabel3 = new ConsoleLabel();
            this.consoleLabel2 = new ConsoleLabel();
            this.inletPressure = new ConsoleLabel();
            this.label8 = new ConsoleLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.powerSupplyState = new System.Windows.Forms.PictureBox();
            this.ledPanel = new ConsolePanel();
            this.Run = new ConsoleLabel();
            this.power = new ConsoleLabel();
            this.powerLed = new ConsoleStatusLED();
            this.statusLed = new ConsoleStatusLED();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.schematicPanel)).BeginInit();
            this.schematicPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heater)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ventValveState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heaterTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dutyCyclePowerSetPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abprPressureSetPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.injectorValveState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutoffValveState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Run)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // schematicPanel
            // 
            this.schematicPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.schematicPanel.AutoScroll = true;
            this.schematicPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.schematicPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.schematicPanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.schematicPanel.Controls.Add(this.consoleLabel20);
            this.schematicPanel.Controls.Add(this.consoleLabel19);
            this.schematicPanel.Controls.Add(this.consoleLabel13);
            this.schematicPanel.Controls.Add(this.consoleLabel18);
            this.schematicPanel.Controls.Add(this.heater);
            this.schematicPanel.Controls.Add(this.ventValveState);
            this.schematicPanel.Controls.Add(this.consoleLabel15);
            this.schematicPanel.Controls.Add(this.heaterTemp);
            this.schematicPanel.Controls.Add(this.dutyCyclePowerSetPoint);
            this.schematicPanel.Controls.Add(this.abprPressureSetPoint);
            this.schematicPanel.Controls.Add(this.consoleLabel14);
            this.schematicPanel.Controls.Add(this.consoleLabel8);
            this.schematicPanel.Controls.Add(this.label42);
            this.schematicPanel.Controls.Add(this.consoleLabel12);
            this.schematicPanel.Controls.Add(this.consoleLabel1);
            this.schematicPanel.Controls.Add(this.consoleLabel11);
            this.schematicPanel.Controls.Add(this.injectorValveState);
            this.schematicPanel.Controls.Add(this.shutoffValveState);
            this.schematicPanel.Controls.Add(this.consoleLabel10);
            this.schematicPanel.Controls.Add(this.consoleLabel9);
            this.schematicPanel.Controls.Add(this.pressure);
            this.schematicPanel.Controls.Add(this.consoleLabel7);
            this.schematicPanel.Controls.Add(this.consoleLabel6);
            this.schematicPanel.Controls.Add(this.consoleLabel5);
            this.schematicPanel.Controls.Add(this.consoleLabel4);
            this.schematicPanel.Controls.Add(this.consoleLabel3);
            this.schematicPanel.Controls.Add(this.consoleLabel2);
            this.schematicPanel.Controls.Add(this.inletPressure);
            this.schematicPanel.Controls.Add(this.label8);
            this.schematicPanel.Controls.Add(this.pictureBox1);
            this.schematicPanel.Controls.Add(this.powerSupplyState);
            this.schematicPanel.Exclusive = false;
            this.schematicPanel.Font = new System.Drawing.Font("Courier New", 12F);
            this.schematicPanel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.schematicPanel, "schematicPanel");
            this.schematicPanel.Name = "schematicPanel";
            this.schematicPanel.Offline = false;
            this.schematicPanel.RoundedCorners = true;
            this.schematicPanel.TabIndex = 368;
            // 
            // consoleLabel20
            // 
            this.consoleLabel20.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
            this.consoleLabel20.ConsoleBackStyle = ElveZa.BackgroundStyleType.HlightEntryAlt;
            this.consoleLabel20.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldNum;
            this.consoleLabel20.DecimalPlaces = -1;
            this.consoleLabel20.Exclusive = false;
            this.consoleLabel20.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel20.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel20, "consoleLabel20");
            this.consoleLabel20.Name = "consoleLabel20";
            this.consoleLabel20.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel20.Offline = false;
            this.consoleLabel20.TabIndex = 473;
            this.consoleLabel20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.consoleLabel20.WordWrap = false;
            // 
            // consoleLabel19
            // 
            this.consoleLabel19.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
            this.consoleLabel19.ConsoleBackStyle = ElveZa.BackgroundStyleType.HlightEntryAlt;
            this.consoleLabel19.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldNum;
            this.consoleLabel19.DecimalPlaces = -1;
            this.consoleLabel19.Exclusive = false;
            this.consoleLabel19.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel19.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel19, "consoleLabel19");
            this.consoleLabel19.Name = "consoleLabel19";
            this.consoleLabel19.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel19.Offline = false;
            this.consoleLabel19.TabIndex = 471;
            this.consoleLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.consoleLabel19.WordWrap = false;
            // 
            // consoleLabel13
            // 
            this.consoleLabel13.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
            this.consoleLabel13.ConsoleBackStyle = ElveZa.BackgroundStyleType.HlightEntryAlt;
            this.consoleLabel13.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldNum;
            this.consoleLabel13.DecimalPlaces = -1;
            this.consoleLabel13.Exclusive = false;
            this.consoleLabel13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel13.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel13, "consoleLabel13");
            this.consoleLabel13.Name = "consoleLabel13";
            this.consoleLabel13.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel13.Offline = false;
            this.consoleLabel13.TabIndex = 470;
            this.consoleLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.consoleLabel13.WordWrap = false;
            // 
            // consoleLabel18
            // 
            this.consoleLabel18.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel18.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel18.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel18.DecimalPlaces = -1;
            this.consoleLabel18.Exclusive = false;
            this.consoleLabel18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel18.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel18, "consoleLabel18");
            this.consoleLabel18.Name = "consoleLabel18";
            this.consoleLabel18.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel18.Offline = false;
            this.consoleLabel18.TabIndex = 469;
            this.consoleLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.consoleLabel18.WordWrap = false;
            // 
            // heater
            // 
            this.heater.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.heater.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.heater.ConsoleFontStyle = ElveZa.FontStyleType.HlightEntryUnderline;
            this.heater.Cursor = System.Windows.Forms.Cursors.Hand;
            this.heater.DecimalPlaces = -1;
            this.heater.Exclusive = false;
            this.heater.Font = new System.Drawing.Font("Tahoma", 6.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.heater.ForeColor = System.Drawing.Color.Blue;
            this.heater.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.heater, "heater");
            this.heater.Name = "heater";
            this.heater.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.heater.Offline = false;
            this.heater.TabIndex = 466;
            this.heater.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.heater.WordWrap = false;
            this.heater.Click += new System.EventHandler(this.heater_Click);
            // 
            // ventValveState
            // 
            this.ventValveState.BackColor = System.Drawing.Color.Transparent;
            this.ventValveState.ConsoleBackStyle = ElveZa.BackgroundStyleType.ClusterAlt;
            this.ventValveState.ConsoleFontStyle = ElveZa.FontStyleType.HlightEntryUnderline;
            this.ventValveState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ventValveState.DecimalPlaces = -1;
            this.ventValveState.Exclusive = false;
            this.ventValveState.Font = new System.Drawing.Font("Tahoma", 6.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.ventValveState.ForeColor = System.Drawing.Color.Blue;
            this.ventValveState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.ventValveState, "ventValveState");
            this.ventValveState.Name = "ventValveState";
            this.ventValveState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.ventValveState.Offline = false;
            this.ventValveState.TabIndex = 464;
            this.ventValveState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ventValveState.WordWrap = false;
            this.ventValveState.Click += new System.EventHandler(this.ventValveState_Click);
            // 
            // consoleLabel15
            // 
            this.consoleLabel15.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
            this.consoleLabel15.ConsoleBackStyle = ElveZa.BackgroundStyleType.HlightEntryAlt;
            this.consoleLabel15.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldNum;
            this.consoleLabel15.DecimalPlaces = -1;
            this.consoleLabel15.Exclusive = false;
            this.consoleLabel15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel15.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel15, "consoleLabel15");
            this.consoleLabel15.Name = "consoleLabel15";
            this.consoleLabel15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel15.Offline = false;
            this.consoleLabel15.TabIndex = 463;
            this.consoleLabel15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel15.WordWrap = false;
            // 
            // heaterTemp
            // 
            this.heaterTemp.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
            this.heaterTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.HlightEntryAlt;
            this.heaterTemp.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldNum;
            this.heaterTemp.DecimalPlaces = 1;
            this.heaterTemp.Exclusive = false;
            this.heaterTemp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.heaterTemp.ForeColor = System.Drawing.Color.Navy;
            this.heaterTemp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.heaterTemp, "heaterTemp");
            this.heaterTemp.Name = "heaterTemp";
            this.heaterTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.heaterTemp.Offline = false;
            this.heaterTemp.TabIndex = 462;
            this.heaterTemp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.heaterTemp.WordWrap = false;
            // 
            // dutyCyclePowerSetPoint
            // 
            this.dutyCyclePowerSetPoint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
            this.dutyCyclePowerSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.HlightEntryAlt;
            this.dutyCyclePowerSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldUnderline;
            this.dutyCyclePowerSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dutyCyclePowerSetPoint.DecimalPlaces = 0;
            this.dutyCyclePowerSetPoint.Exclusive = false;
            this.dutyCyclePowerSetPoint.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.dutyCyclePowerSetPoint.ForeColor = System.Drawing.Color.Blue;
            this.dutyCyclePowerSetPoint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.dutyCyclePowerSetPoint, "dutyCyclePowerSetPoint");
            this.dutyCyclePowerSetPoint.Name = "dutyCyclePowerSetPoint";
            this.dutyCyclePowerSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.dutyCyclePowerSetPoint.Offline = false;
            this.dutyCyclePowerSetPoint.TabIndex = 461;
            this.dutyCyclePowerSetPoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dutyCyclePowerSetPoint.WordWrap = false;
            this.dutyCyclePowerSetPoint.Click += new System.EventHandler(this.dutyCyclePowerSetPoint_Click);
            // 
            // abprPressureSetPoint
            // 
            this.abprPressureSetPoint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
            this.abprPressureSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.HlightEntryAlt;
            this.abprPressureSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldUnderline;
            this.abprPressureSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.abprPressureSetPoint.DecimalPlaces = 0;
            this.abprPressureSetPoint.Exclusive = false;
            this.abprPressureSetPoint.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.abprPressureSetPoint.ForeColor = System.Drawing.Color.Blue;
            this.abprPressureSetPoint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.abprPressureSetPoint, "abprPressureSetPoint");
            this.abprPressureSetPoint.Name = "abprPressureSetPoint";
            this.abprPressureSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.abprPressureSetPoint.Offline = false;
            this.abprPressureSetPoint.TabIndex = 373;
            this.abprPressureSetPoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.abprPressureSetPoint.WordWrap = false;
            this.abprPressureSetPoint.Click += new System.EventHandler(this.abprPressureSetPoint_Click);
            // 
            // consoleLabel14
            // 
            this.consoleLabel14.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel14.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel14.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel14.DecimalPlaces = -1;
            this.consoleLabel14.Exclusive = false;
            this.consoleLabel14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel14.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel14, "consoleLabel14");
            this.consoleLabel14.Name = "consoleLabel14";
            this.consoleLabel14.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel14.Offline = false;
            this.consoleLabel14.TabIndex = 456;
            this.consoleLabel14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel14.WordWrap = false;
            // 
            // consoleLabel8
            // 
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Exclusive = false;
            this.consoleLabel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.TabIndex = 455;
            this.consoleLabel8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel8.WordWrap = false;
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
            this.label42.ConsoleBackStyle = ElveZa.BackgroundStyleType.HlightEntryAlt;
            this.label42.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldNum;
            this.label42.DecimalPlaces = -1;
            this.label42.Exclusive = false;
            this.label42.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label42.ForeColor = System.Drawing.Color.Navy;
            this.label42.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            this.label42.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.label42.Offline = false;
            this.label42.TabIndex = 454;
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label42.WordWrap = false;
            // 
            // consoleLabel12
            // 
            this.consoleLabel12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel12.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel12.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel12.DecimalPlaces = -1;
            this.consoleLabel12.Exclusive = false;
            this.consoleLabel12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel12.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel12, "consoleLabel12");
            this.consoleLabel12.Name = "consoleLabel12";
            this.consoleLabel12.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel12.Offline = false;
            this.consoleLabel12.TabIndex = 452;
            this.consoleLabel12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel12.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Message;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 445;
            this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.consoleLabel1.WordWrap = false;
            // 
            // consoleLabel11
            // 
            this.consoleLabel11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel11.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel11.ConsoleFontStyle = ElveZa.FontStyleType.Message;
            this.consoleLabel11.DecimalPlaces = -1;
            this.consoleLabel11.Exclusive = false;
            this.consoleLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel11.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.consoleLabel11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel11, "consoleLabel11");
            this.consoleLabel11.Name = "consoleLabel11";
            this.consoleLabel11.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel11.Offline = false;
            this.consoleLabel11.TabIndex = 444;
            this.consoleLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.consoleLabel11.WordWrap = false;
            // 
            // injectorValveState
            // 
            this.injectorValveState.BackColor = System.Drawing.Color.Transparent;
            this.injectorValveState.ConsoleBackStyle = ElveZa.BackgroundStyleType.ClusterAlt;
            this.injectorValveState.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldUnderline;
            this.injectorValveState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.injectorValveState.DecimalPlaces = -1;
            this.injectorValveState.Exclusive = false;
            this.injectorValveState.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.injectorValveState.ForeColor = System.Drawing.Color.Blue;
            this.injectorValveState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.injectorValveState, "injectorValveState");
            this.injectorValveState.Name = "injectorValveState";
            this.injectorValveState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.injectorValveState.Offline = false;
            this.injectorValveState.TabIndex = 443;
            this.injectorValveState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.injectorValveState.WordWrap = false;
            this.injectorValveState.Click += new System.EventHandler(this.injectorVentValveState_Click);
            // 
            // shutoffValveState
            // 
            this.shutoffValveState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(206)));
            this.shutoffValveState.ConsoleBackStyle = ElveZa.BackgroundStyleType.ClusterAlt;
            this.shutoffValveState.ConsoleFontStyle = ElveZa.FontStyleType.HlightEntryUnderline;
            this.shutoffValveState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.shutoffValveState.DecimalPlaces = -1;
            this.shutoffValveState.Exclusive = false;
            this.shutoffValveState.Font = new System.Drawing.Font("Tahoma", 6.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.shutoffValveState.ForeColor = System.Drawing.Color.Blue;
            this.shutoffValveState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.shutoffValveState, "shutoffValveState");
            this.shutoffValveState.Name = "shutoffValveState";
            this.shutoffValveState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.shutoffValveState.Offline = false;
            this.shutoffValveState.TabIndex = 442;
            this.shutoffValveState.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.shutoffValveState.WordWrap = false;
            this.shutoffValveState.Click += new System.EventHandler(this.shutoffValveState_Click);
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Exclusive = false;
            this.consoleLabel10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel10.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.TabIndex = 380;
            this.consoleLabel10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel10.WordWrap = false;
            // 
            // consoleLabel9
            // 
            this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel9.DecimalPlaces = -1;
            this.consoleLabel9.Exclusive = false;
            this.consoleLabel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
            this.consoleLabel9.Name = "consoleLabel9";
            this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel9.Offline = false;
            this.consoleLabel9.TabIndex = 379;
            this.consoleLabel9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel9.WordWrap = false;
            // 
            // pressure
            // 
            this.pressure.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
            this.pressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.HlightEntryAlt;
            this.pressure.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldNum;
            this.pressure.DecimalPlaces = 0;
            this.pressure.Exclusive = false;
            this.pressure.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pressure.ForeColor = System.Drawing.Color.Navy;
            this.pressure.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressure, "pressure");
            this.pressure.Name = "pressure";
            this.pressure.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.pressure.Offline = false;
            this.pressure.TabIndex = 378;
            this.pressure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pressure.WordWrap = false;
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.Message;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            this.consoleLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.consoleLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.TabIndex = 377;
            this.consoleLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.consoleLabel7.WordWrap = false;
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            this.consoleLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.TabIndex = 376;
            this.consoleLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.consoleLabel6.WordWrap = false;
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            this.consoleLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.TabIndex = 375;
            this.consoleLabel5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            this.consoleLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.TabIndex = 374;
            this.consoleLabel4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.TabIndex = 373;
            this.consoleLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 372;
            this.consoleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.consoleLabel2.WordWrap = false;
            // 
            // inletPressure
            // 
            this.inletPressure.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
            this.inletPressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.HlightEntryAlt;
            this.inletPressure.ConsoleFontStyle = ElveZa.FontStyleType.MessageBoldNum;
            this.inletPressure.DecimalPlaces = 0;
            this.inletPressure.Exclusive = false;
            this.inletPressure.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.inletPressure.ForeColor = System.Drawing.Color.Navy;
            this.inletPressure.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.inletPressure, "inletPressure");
            this.inletPressure.Name = "inletPressure";
            this.inletPressure.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.inletPressure.Offline = false;
            this.inletPressure.TabIndex = 332;
            this.inletPressure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.inletPressure.WordWrap = false;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.label8.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.label8.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.label8.DecimalPlaces = -1;
            this.label8.Exclusive = false;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label8.ForeColor = System.Drawing.Color.Navy;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.label8.Offline = false;
            this.label8.TabIndex = 294;
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.WordWrap = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabIndex = 293;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // powerSupplyState
            // 
            this.powerSupplyState.Image = ((System.Drawing.Image)(resources.GetObject("powerSupplyState.Image")));
            this.powerSupplyState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.powerSupplyState, "powerSupplyState");
            this.powerSupplyState.Name = "powerSupplyState";
            this.powerSupplyState.TabIndex = 370;
            this.powerSupplyState.TabStop = false;
            this.powerSupplyState.Visible = false;
            // 
            // ledPanel
            // 
            this.ledPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.ledPanel.Controls.Add(this.Run);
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
            this.ledPanel.TabIndex = 372;
            // 
            // Run
            // 
            this.Run.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.Run.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.Run.ConsoleFontStyle = ElveZa.FontStyleType.Heading1;
            this.Run.DecimalPlaces = -1;
            this.Run.Exclusive = false;
            this.Run.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Run.ForeColor = System.Drawing.Color.Navy;
            this.Run.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.Run, "Run");
            this.Run.Name = "Run";
            this.Run.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
            this.Run.Offline = false;
            this.Run.TabIndex = 171;
            this.Run.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Run.WordWrap = false;
            // 
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Softkey1;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.Heading1;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            this.power.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.power, "power");
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numeric;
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
            // SFCSchematicForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.ClientSize = new System.Drawing.Size(849, 510);
            this.ControlBox = false;
            this.Controls.Add(this.schematicPanel);
            this.Controls.Add(this.ledPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "SFCSchematicForm";
            this.Deactivate += new System.EventHandler(this.SMSchematicForm_Deactivate);
            this.Load += new System.EventHandler(this.SMSchematicForm_Load);
            this.Activated += new System.EventHandler(this.SMSchematicForm_Activated);
            this.Resize += new System.EventHandler(this.SMSchematicForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.schematicPanel)).EndInit();
            this.schematicPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heater)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ventValveState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heaterTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dutyCyclePowerSetPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abprPressureSetPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.injectorValveState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutoffValveState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Run)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Receives the object produced by realtimeThread_RealTimeThreadEvent: either the status
        /// XML string or null. Flow buttons and the Offline flag are refreshed on every call. When
        /// the XML is present, the LEDs and every value label are filled from it.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            try
            {
                // Always need to check FMCOnline on every poll
                Globals.ManageFlowButtons(this, toolbar); 

                // Handle online/offline state including schematic behavior.
                Offline=!iRemoteSFC.IsOnLine;
                // Null means there is no remote interface or the read failed; the LEDs are then
                // cleared instead.
                if(oStatusXml!=null)
                {
                    string resultAttributeString = (string)oStatusXml;
                    System.Xml.XmlDocument resultXML = new System.Xml.XmlDocument();
                    // Malformed XML throws here and is logged below, so every label keeps its
                    // previous value.
                    resultXML.LoadXml(resultAttributeString);
                    root = resultXML.DocumentElement;
                    
                    // Set "LEDs".
                    sfcManagerTopForm.SetLeds(this, resultXML, powerLed, statusLed);

                    // Localize "PSI".
                    String psi = " "+Globals.PressureUnits; 
                    // Each element lookup on root returns null when the element is missing.
                    // Reading InnerText then throws, and the labels after that point are left
                    // unchanged for this poll.
                    String percentSign = Resources.GetString("PercentSign"); 
                    consoleLabel13.Text =psi;
                    consoleLabel19.Text =psi;

                    // Handle interactive button settings
                    toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ActivateSchematic,Globals.s_IRemote.RemoteSystem.IsExclusive? 1:0);
                    // The State text is compared with the localized "initializing" enumeration
                    // string, so both sides must use the same localization.
                    bool isSampleManagerBeingInitilize = root["State"].InnerText == Resources.GetICSEnumeration("tSystemState","SystemStateInitializing_0");
                   
                    // There are three cases. If this client holds exclusive access but is not
                    // interactive, the button is disabled. If the device reports an exclusive
                    // owner, Exclusive is set only when this client is not the owner, and the
                    // button is enabled only for the owner outside initialization. In every other
                    // case Exclusive is forced on and the button is enabled unless the device is
                    // initializing.
                    if(Globals.s_IRemote.RemoteSystem.IsExclusive && !Globals.s_IRemote.RemoteSystem.IsInteractive)
                    {
                        toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic,false);
                    }
                    else if(root["IsExclusive"].InnerText=="true")
                    {
                        Exclusive = !Globals.s_IRemote.RemoteSystem.IsExclusive;
                        toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic,!isSampleManagerBeingInitilize && Globals.s_IRemote.RemoteSystem.IsExclusive);
                    }
                    else
                    {
                        // We want Exclusive to be in place at all times.
                        Exclusive = true;
                        toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic,!isSampleManagerBeingInitilize);
                    }

                    // Realtime values
                    inletPressure.Text = Globals.LocalizePressure(root["InletPressurePSI"].InnerText)+psi;
                    pressure.Text = Globals.LocalizePressure(root["PressureMeasurement"].InnerText);
                    // When pressure control is inactive, the label shows the localized "False"
                    // text in place of a setpoint; that text is later passed to the pressure
                    // dialog as its starting setting.
                    if(root["PressureControlActive"].InnerText == Resources.GetICSEnumeration("tPressureControlActive","False_0"))
                    {
                        abprPressureSetPoint.Text = Resources.GetICSEnumeration("tPressureControlActive","False_0");
                    }
                    else
                    {
                        abprPressureSetPoint.Text = Globals.LocalizePressure(root["PressureSetpoint"].InnerText);
                    }
                    // The duty cycle, heater temperature and heater state are shown as the raw XML
                    // text, without localization.
                    dutyCyclePowerSetPoint.TruncatedText= root["SolenoidDutyCyclePercentPower"].InnerText;
                    heaterTemp.Text = root["HeaterTemperature"].InnerText;
                    heater.Text = root["HeaterControlActive"].InnerText;
                    // Any value other than the exact match maps to the second choice. For example,
                    // a CO2 state other than the localized "open" text shows the off text. The
                    // click handlers compare the label text with these same strings to choose the
                    // dialog's initial option.
                    shutoffValveState.TruncatedText = root["CO2ValveState"].InnerText==Resources.GetICSEnumeration("tCO2ValveState","ValveOpen_0")?Resources.GetString("Valve_on"):Resources.GetString("Valve_off");
                    injectorValveState.TruncatedText = root["AuxValvePosition"].InnerText==Resources.GetICSEnumeration("tAuxValvePosition","ValveInjection_0")?Resources.GetICSEnumeration("tAuxValvePosition","ValveInjection_0"):Resources.GetICSEnumeration("tAuxValvePosition","ValveSystem_1");
                    ventValveState.TruncatedText = root["VentValveState"].InnerText==Resources.GetICSEnumeration("tVentValveState","Vented_0")?Resources.GetICSEnumeration("tVentValveState","Vented_0"):Resources.GetICSEnumeration("tVentValveState","NotVented_1");

                }
                else
                {
                    // We reset the LEDs to OFF so they don't have a stale state set on them.
                    sfcManagerTopForm.SetLeds(this, null, powerLed, statusLed);
                }
 
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex, "Error in SFCSchematicForm.realtimeThread_DisplayStatusDataEvent");
            }
        }

        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Opens an AddLogEntry dialog modally and returns when it closes.
        /// </summary>
        private void menuItem33_Click(object sender, System.EventArgs e)
        {
            AddLogEntry tempForm = new AddLogEntry();
            tempForm.ShowDialog();
        }

        /// <summary>
        /// Clears the window buttons again on every resize so the borderless form never shows a
        /// control box.
        /// </summary>
        private void SMSchematicForm_Resize(object sender, System.EventArgs e)
        {
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        private void SMSchematicForm_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Called by the polling thread to fetch the data that DisplayStatusDataEvent will receive.
        /// The out value is set to null first, so a missing interface or a failed read hands null
        /// to the display handler.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject=null;

            try
            {
                if(iRemoteSFC!=null)
                {
                    string sfcXml = iRemoteSFC.SFCManagerStatusXml;
                    statusObject = sfcXml;
                }           
    
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex, "Error in SFCSchematicForm.realtimeThread_RealTimeThreadEvent");
            }
        }

        private void SMSchematicForm_Activated(object sender, System.EventArgs e)
        {
            // Sets the flag on the first activation only; later activations leave it true.
            if(!initialized)
            {
                initialized=true;
            }

            // Polling runs only while the form is active, and the F1 help topic follows the active
            // form.
            realtimeThread.EnableUpdates = true;

            // Update the current help file.
            F1HelpFilter.SetHelpID(this, helpFile, "Maintain_CCMan/determine_ccmanager_status.htm");

        }

        /// <summary>
        /// Acts only when this client is interactive. It releases interactive mode, resets the
        /// manager and then tells the user, in that order. If the client is not interactive,
        /// nothing happens, so calling it again is harmless.
        /// </summary>
        private void ReleaseAndReset()
        {
            if(Globals.s_IRemote.RemoteSystem.IsInteractive)
            {
                Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
                iRemoteSFC.ResetSFCManager();
                AcquityMessageBox.Show(Resources.GetString("SFC_ReturningToNonInteractiveMode"),
                    Resources.GetString("SFC_SampleManagerInteractive"), MessageBoxButtons.OK,AcquityMessageBox.MessageType.Information);
            }

        }

        private void SMSchematicForm_Deactivate(object sender, System.EventArgs e)
        {
            // Leaving the form stops polling and drops interactive mode, so the device does not
            // stay in diagnostic use with no schematic showing.
            realtimeThread.EnableUpdates = false;
            ReleaseAndReset();

            // Update the current help file.
            F1HelpFilter.SetDefaultHelpID();
        }

        /// <summary>
        /// Toggles interactive use. If this client holds exclusive access, ReleaseAndReset runs,
        /// and it acts only when the client is interactive. Otherwise interactive mode is
        /// requested, then diagnostic mode is set on the SFC manager.
        /// </summary>
        private void ActivateSchematic_ButtonClick(object sender, System.EventArgs e)
        {
            // Handle interactive button settings
            if(Globals.s_IRemote.RemoteSystem.IsExclusive)
            {
                ReleaseAndReset();
            }
            else
            {
                Globals.s_IRemote.RemoteSystem.RequestInteractive();
                iRemoteSFC.SetSFCDiagMode();
            }
        }

        /// <summary>
        /// The popup is created on first use with the size given then; the size argument is ignored
        /// on later calls. Any visible popup is hidden first. When doShow is true, the popup is
        /// centered on the cursor: for a 200×100 popup and a cursor at (500, 300), its location
        /// becomes (400, 250).
        /// </summary>
        private void ShowDetail(bool doShow, int size, string detail)
        {
            if(info == null)
            {
                info = new ComponentInfo(true, size);
            }
            if(info.Visible == true)
            {
                info.Hide();
            }
            if(doShow)
            {
                // Both coordinates come from the cursor position, so the point starts at the
                // cursor before the offset is applied.
                Point tip, cursor = Control.MousePosition;
                tip = new Point(cursor.X, System.Windows.Forms.Control.MousePosition.Y);
                tip.Offset(-info.Width/2, -info.Height/2);		
                info.Location = tip;

                info.SetText(detail);
                info.Display(true);
            }
        }

            
        /// <summary>
        /// Creates a toolbar with an activate button and a return-home button, and adds it to f.
        /// The toolbar's width and height come from this form's Size and Height, not from f's.
        /// Return-home goes to the shared Globals handler, and activate goes to this form's toggle.
        /// </summary>
        public ConsoleToolBar AddToolbar(Form f)
        {
            ConsoleToolBar toolbar;

            // Create the toolBar - it is its own control and dynamically
            // snaps to the status bar.  It defines its own size.
            Size size = Size;
            toolbar = new ConsoleToolBar(size, new ConsoleToolBar.ToolButton[] {
                ConsoleToolBar.ToolButton.ActivateSchematic, ConsoleToolBar.ToolButton.ReturnHome });
            // This is a way to set height across the board!
            toolbar.Size = new Size(toolbar.Width, Height);
            f.Controls.Add(toolbar);
            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ActivateSchematic, new ConsoleToolBar.ToolButtonDelegate(this.ActivateSchematic_ButtonClick));
            return toolbar;
        }


        private void stopFlow_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Draws the schematic image again over the PictureBox with two colors swapped. The
        /// top-left pixel is taken as the image's background color and replaced by the Softkey1
        /// color. The standard Cluster color is replaced by the Softkey2 color.
        /// </summary>
        private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Bitmap bm = (Bitmap)pictureBox1.Image;

            //
            // Replace standard colors found in background color.
            //
            Color bgColor = ConsoleStyles.GetColor(BackgroundStyleType.Softkey1);
            Color altBgColor = ConsoleStyles.GetColor(BackgroundStyleType.Cluster, ConsoleFacadeType.Standard);
            Color highlightColor = ConsoleStyles.GetColor(BackgroundStyleType.Softkey2); 

            System.Drawing.Imaging.ColorMap[] colorMap = new System.Drawing.Imaging.ColorMap[2];
            for (int i = 0; i < colorMap.Length; i++)
            {
                colorMap[i] = new System.Drawing.Imaging.ColorMap();
            }
            // Replace OK color.
            colorMap[0].OldColor = bm.GetPixel(0, 0);
            colorMap[0].NewColor = bgColor;

            // Replace INACTIVE color.
            colorMap[1].OldColor = altBgColor;
            colorMap[1].NewColor = highlightColor;

            System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
            attr.SetRemapTable(colorMap);

            e.Graphics.DrawImage(bm, new Rectangle(0, 0, bm.Width, bm.Height),
                                0, 0, bm.Width, bm.Height, GraphicsUnit.Pixel, attr);
        }


        /// <summary>
        /// Does nothing while the device is offline. Option 0 is "vented" and option 1 is "not
        /// vented". The dialog's index is cast straight to VentValveStatesEnum, so the option order
        /// must match that enum's values.
        /// </summary>
        private void ventValveState_Click(object sender, System.EventArgs e)
        {
            try
            {
                if(iRemoteSFC.IsOnLine)
                {
                    RadioParameterForm form = new RadioParameterForm(helpFile, "Maintain_CCMan/determine_ccmanager_status.htm");
                    form.Text = Resources.GetString("SFC_VentValve");
                    form.Prompt = Resources.GetString("SFC_ValvePosition");
                    form.Option1 = Resources.GetICSEnumeration("tVentValveState","Vented_0");
                    form.Option2 = Resources.GetICSEnumeration("tVentValveState","NotVented_1");
                    if(ventValveState.Text==Resources.GetICSEnumeration("tVentValveState","Vented_0"))
                        form.Setting = 0;
                    else
                        form.Setting = 1;
                    if(form.ShowDialog()==DialogResult.OK)
                    {
                        iRemoteSFC.SetVentValveState((VentValveStatesEnum)form.Setting);
                    }                
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Option 0 is the on text and option 1 the off text; the index is cast to
        /// CO2ValveStatesEnum, so the option order must match that enum. The initial choice is
        /// "off" unless the label shows exactly the on text.
        /// </summary>
        private void shutoffValveState_Click(object sender, System.EventArgs e)
        {
            try
            {
                if(iRemoteSFC.IsOnLine)
                {
                    RadioParameterForm form = new RadioParameterForm(helpFile, "Maintain_CCMan/vent_sfc_manager.htm");
                    form.Text = Resources.GetString("SFC_CO2ShutoffValve");
                    form.Prompt = Resources.GetString("SFC_ValvePosition");
                    form.Option1 = Resources.GetString("Valve_on");
                    form.Option2 = Resources.GetString("Valve_off");
                    if(shutoffValveState.Text==Resources.GetString("Valve_on"))
                        form.Setting = 0;
                    else
                        form.Setting = 1;
                    if(form.ShowDialog()==DialogResult.OK)
                    {
                        iRemoteSFC.SetCO2ShutoffValvePosition((CO2ValveStatesEnum)form.Setting);
                    }                
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }	
        }

        /// <summary>
        /// The initial choice is injection (0) unless the label shows exactly the system text. The
        /// index is cast to AuxValvePositionEnum in that order.
        /// </summary>
        private void injectorVentValveState_Click(object sender, System.EventArgs e)
        {
            try
            {
                if(iRemoteSFC.IsOnLine)
                {
                    RadioParameterForm form = new RadioParameterForm(helpFile, "Maintain_CCMan/determine_ccmanager_status.htm");
                    form.Text = Resources.GetString("SFC_InjectorVentValve");
                    form.Prompt = Resources.GetString("SFC_ValvePosition");
                    form.Option1 = Resources.GetICSEnumeration("tAuxValvePosition","ValveInjection_0");
                    form.Option2 = Resources.GetICSEnumeration("tAuxValvePosition","ValveSystem_1");
                    if(injectorValveState.Text==Resources.GetICSEnumeration("tAuxValvePosition","ValveSystem_1"))
                        form.Setting = 1;
                    else
                        form.Setting = 0;
                    if(form.ShowDialog()==DialogResult.OK)
                    {
                        iRemoteSFC.SetInjectorValvePosition((AuxValvePositionEnum)form.Setting);
                    }                
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// The label holds the raw HeaterControlActive text, so it is compared with the localized
        /// "on" enumeration string. Option 1 becomes true and option 0 becomes false when sent to
        /// the device.
        /// </summary>
        private void heater_Click(object sender, System.EventArgs e)
        {
            try
            {
                if(iRemoteSFC.IsOnLine)
                {
                    RadioParameterForm form = new RadioParameterForm(helpFile, "Prepare_CCMan/set_temperatures.htm ");
                    form.Text = Resources.GetString("SFC_HeaterControlActive");
                    form.Prompt = Resources.GetString("SFC_Heater");
                    form.Option1 = Resources.GetICSEnumeration("tHeaterState","HeaterOff_0");
                    form.Option2 = Resources.GetICSEnumeration("tHeaterState","HeaterOn_1");
                    form.Setting = heater.Text==Resources.GetICSEnumeration("tHeaterState","HeaterOn_1")?1:0;
                    if(form.ShowDialog()==DialogResult.OK)
                    {
                        iRemoteSFC.SetHeaterControl(form.Setting==1?true:false);
                    }                
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }



        /// <summary>
        /// The allowed range is 1500 to 6000, scaled into display units by the conversion factor.
        /// With a factor of 2, the range is 3000 to 12000, and an entry of 4000 is sent as
        /// SetPressure(1, 2000). An entry of zero or less, which means off, sends a flag of 0 and
        /// passes the value unconverted.
        /// </summary>
        private void abprPressureSetPoint_Click(object sender, System.EventArgs e)
        {
            float pResult = 0;
            float pVal = 0;

            try
            {
                if(iRemoteSFC.IsOnLine)
                {
                    ParameterForm form = new ParameterForm(identityInfo, "Prepare_CCMan/specify_system_pressure_settings.htm");
                    form.Prompt = Resources.GetString("SFC_Pressure");
                    form.OffIsZero = true;
                    form.Units = Globals.PressureUnits;
                    form.Minimum = 1500*(float)Globals.PressureConversionFactor;
                    form.Maximum = 6000*(float)Globals.PressureConversionFactor;
                    form.Setting = abprPressureSetPoint.Text;
                    if(form.ShowDialog()==DialogResult.OK)
                    {
                        pVal = form.SettingValue;
                        if(pVal >0)
                        {
                            pResult = 1;
                            pVal = pVal/(float)Globals.PressureConversionFactor;
                        }
                        else
                        {
                            pResult = 0;
                        }
                        iRemoteSFC.SetPressure(pResult, pVal);
                    }                
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Accepts 0 to 100, with zero meaning off. The label is updated at once from the dialog
        /// text, and the next poll overwrites it with the device's own value.
        /// </summary>
        private void dutyCyclePowerSetPoint_Click(object sender, System.EventArgs e)
        {
            float pVal = 0;
             try
            {
                if(iRemoteSFC.IsOnLine)
                {
                    ParameterForm form = new ParameterForm(identityInfo, "Prepare_CCMan/specify_system_pressure_settings.htm");
                    form.Prompt = Resources.GetString("SFC_Power");
                    form.OffIsZero = true;
                    form.Minimum = 0;
                    form.Maximum = 100;
                    form.Setting = dutyCyclePowerSetPoint.Text;
                    if(form.ShowDialog()==DialogResult.OK)
                    {
                        pVal = form.SettingValue;
                        dutyCyclePowerSetPoint.Text=form.Setting;
                        iRemoteSFC.SetBPRPower(pVal);
                    }                
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        #endregion
    }
}
