/*
 * Shows a live schematic of a remote RI instrument. The constructor loads the schematic and
 * leak-sensor images from embedded resources, builds the menu and toolbar, and registers
 * GetStatusThread and DisplayStatusData with a RealtimeThread. GetStatusThread fetches the status
 * XML string from IRemoteRI. DisplayStatusData parses that string, keeps its root in riRoot, and
 * updates labels, pictures, LEDs and toolbar buttons from the child elements. Updates run only
 * while the form is active: Activated enables them, and Deactivate disables them and gives up
 * interactive control through ReleaseAndReset. Click handlers on the valve, setpoint and
 * power-supply controls open dialogs or send commands through IRemoteRI and RIGlobals.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using ElveZa.Remote;

using ElveZa.V140;


namespace ElveZa
{
	/// <summary>
	/// Realtime instrument display form
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class RISchematicForm : ConsoleForm
    {
        #region Member Variables
		/// <summary>
		/// Popup for the power-supply detail, created on first use in ShowDetail and reused
		/// afterwards.
		/// </summary>
		private ComponentInfo info = null;
		/// <summary>
		/// Set on the first activation but not read anywhere else in this class.
		/// </summary>
		private bool initialized;
		private System.ComponentModel.IContainer components;
        private IRemoteRI iRemoteRI;
        /// <summary>
        /// Read once, when the field is initialized. The constructor checks it for null and IsValid
        /// before building the help paths from it.
        /// </summary>
        private V140.IdentityInfo identityInfo = Identity.Info();
        private RealtimeThread realtimeThread;
        private PictureBox pictureBox1;
        private PictureBox leakDetectorStateDetail;
        private ConsoleLabel leakSensorLabel;
        private PictureBox leakDetector;
        private ConsoleLabel leakDetectorState;
        
        private Image leakSensorOkBm;
        private Image leakSensorLeakDetectedBm;
        private Image leakSensorDisabledBm;
        
        private PictureBox powerSupplyDetail;
        private ConsoleLabel uRIUSignal;
        public ConsoleToolBar toolbar;
        private PictureBox powerSupplyState;
        private ConsolePanel ledPanel;
        private ConsoleLabel runState;
        private ConsoleLabel power;
        private ConsoleStatusLED powerLed;
        private ConsoleStatusLED runLED;
        private RIDetectorTopForm riTopForm;
        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
        /// <summary>
        /// True only when identityInfo is non-null and IsValid. Only then are helpFile and
        /// helpKeyword assigned.
        /// </summary>
        private bool validIdentity;
        /// <summary>
        /// Root of the most recent status document parsed by DisplayStatusData. It stays null until
        /// the first non-null status arrives, and powerSupplyDetail_Click reads the voltages from
        /// it.
        /// </summary>
        private XmlNode riRoot;
        
        
        /// <summary>
        /// Static, so every instance of this form shares it, and the last constructor with a valid
        /// identity sets it. It holds the help sub-file name followed by ".chm::", and the keyword
        /// is appended to it later.
        /// </summary>
        private static String helpFile;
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
		private PictureBox recycleValvePictureBox;
		private String helpKeyword;
        private Bitmap purgeModeBmp;
        private Bitmap analyticalModeBmp;
        private Bitmap noRecycleValveBmp;
        private Bitmap recycleValveWasteBmp;
        private Bitmap recycleValveRecycleBmp;
        /// <summary>
        /// These five streams stay null when a resource name is not found in the assembly. In that
        /// case the matching schematic bitmap is never created.
        /// </summary>
        private Stream analyticalModeImageStream = null;
        private Stream purgeModeImageStream = null;
        private Stream noRecycleValveImageStream = null;
        private Stream recycleValveWasteImageStream = null;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel consoleLabel9;
        private Stream recycleValveRecycleImageStream = null;
        #endregion

		public RISchematicForm()
		{
			try 
			{
				// The parameterless constructor only lays out the controls. It creates no remote
				// link, toolbar or realtime thread, and it logs any failure instead of throwing.
				InitializeComponent();
			}
			catch (System.Exception exc)
			{
                TraceLog.WriteException(exc);
			}
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="RISchematicForm"/> class.
		/// </summary>
		/// <param name="iRemote">I remote.</param>
		/// <param name="parent">The parent.</param>
		public RISchematicForm(IRemoteRI iRemote, RIDetectorTopForm parent)
		{
			try 
			{
				InitializeComponent();

                riTopForm = parent;
                iRemoteRI = iRemote;
				


				// I have a valid identity

                validIdentity = (identityInfo != null && identityInfo.IsValid);

                if (validIdentity)
                {
                    // Together with helpKeyword, this forms the help ID set in
                    // riSchematicForm_Activated and the help path handed to RadioParameterForm.
                    helpFile = identityInfo.HelpSubFile + ".chm::";
                    helpKeyword = identityInfo.HelpKeyword("interactive_control");
                    
                }
				
                // The leading space separates each unit string from the number.
                // flowCellTempSetpoint_Click relies on that separator when it strips the unit back
                // off.
                uRIUSignal.Units    = " " + Resources.GetString("uRIUnits");
                flowCellTemp.Units = " " + Resources.GetString("DegreeC");
                flowCellTempSetpoint.Units = " " + Resources.GetString("DegreeC");

                Exclusive = true;
				topMenu = parent.AddMenu(this);
				// AddToolbar sizes the toolbar from the form's current Size, so
				// InitializeComponent must have run first.
				toolbar = AddToolbar(this);

                System.Reflection.Assembly acqTest = System.Reflection.Assembly.GetExecutingAssembly();

                analyticalModeImageStream = acqTest.GetManifestResourceStream("ElveZa.Images.RISchematic_AnalyticalMode.png");
                purgeModeImageStream = acqTest.GetManifestResourceStream("ElveZa.Images.RISchematic_PurgeMode.png");
                noRecycleValveImageStream = acqTest.GetManifestResourceStream("ElveZa.Images.RISchematic_NoRecycleValve.png");
                recycleValveWasteImageStream = acqTest.GetManifestResourceStream("ElveZa.Images.RISchematic_RecycleValveWaste.png");
                recycleValveRecycleImageStream = acqTest.GetManifestResourceStream("ElveZa.Images.RISchematic_RecycleValveRecycle.png");

                // Each schematic bitmap is created only when its resource stream exists.
                // DisplayStatusData may therefore assign a null Image, which leaves the picture
                // box blank.
                if (analyticalModeImageStream != null)
                {
                    analyticalModeBmp = new Bitmap(analyticalModeImageStream);
                }
                if (purgeModeImageStream != null)
                {
                    purgeModeBmp = new Bitmap(purgeModeImageStream);
                }
                if (noRecycleValveImageStream != null)
                {
                    noRecycleValveBmp = new Bitmap(noRecycleValveImageStream);
                }
                if (recycleValveWasteImageStream != null)
                {
                    recycleValveWasteBmp = new Bitmap(recycleValveWasteImageStream);
                }
                if (recycleValveRecycleImageStream != null)
                {
                    recycleValveRecycleBmp = new Bitmap(recycleValveRecycleImageStream);
                }

                Stream strm;


                // Leak Detector
                strm                 = acqTest.GetManifestResourceStream ("ElveZa.Images.LeakDetector.gif");
                // These leak images are read without a null check. A missing resource throws, and
                // the catch below logs it and passes it on to the caller.
                leakSensorOkBm       = new Bitmap(strm);

                strm                    = acqTest.GetManifestResourceStream ("ElveZa.Images.LeakDetectorError.gif");
                leakSensorLeakDetectedBm= new Bitmap(strm);
                
                strm                  = acqTest.GetManifestResourceStream ("ElveZa.Images.LeakDetectorDisabled.gif");
                leakSensorDisabledBm  = new Bitmap(strm);
                

                ConsoleStyles.ChangeBackground(this,     BackgroundStyleType.BackStandard);
                ConsoleStyles.ChangeBackground(topMenu , BackgroundStyleType.BackStandard);
                ConsoleStyles.ChangeFont(topMenu       , FontStyleType.PopupMenu);

				// The realtime thread is created last, after every control, image and the toolbar
				// that its display callback touches. It is created here but does not update until
				// EnableUpdates is set in riSchematicForm_Activated.
				realtimeThread = new RealtimeThread( this );
				realtimeThread.RealTimeThreadEvent +=new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
			    realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
			}
			catch (Exception exc)
			{
				TraceLog.WriteException(exc);
				// Rethrows after logging, so a failed construction reaches the caller instead of
				// leaving a half-built form.
				throw;
			}
		}

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RISchematicForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.leakDetectorStateDetail = new System.Windows.Forms.PictureBox();
            this.leakSensorLabel = new ElveZa.ConsoleLabel();
            this.leakDetector = new System.Windows.Forms.PictureBox();
            this.leakDetectorState = new ElveZa.ConsoleLabel();
            this.powerSupplyDetail = new System.Windows.Forms.PictureBox();
            this.uRIUSignal = new ElveZa.ConsoleLabel();
            this.powerSupplyState = new System.Windows.Forms.PictureBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.leakDetectorStateDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leakSensorLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leakDetector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leakDetectorState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uRIUSignal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).BeginInit();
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
            // leakDetectorStateDetail
            // 
            this.leakDetectorStateDetail.BackColor = System.Drawing.Color.Transparent;
            this.leakDetectorStateDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.leakDetectorStateDetail, "leakDetectorStateDetail");
            this.leakDetectorStateDetail.Name = "leakDetectorStateDetail";
            this.leakDetectorStateDetail.TabStop = false;
            // 
            // leakSensorLabel
            // 
            this.leakSensorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.leakSensorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.leakSensorLabel.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.leakSensorLabel.DecimalPlaces = -1;
            this.leakSensorLabel.Exclusive = false;
            resources.ApplyResources(this.leakSensorLabel, "leakSensorLabel");
            this.leakSensorLabel.ForeColor = System.Drawing.Color.Navy;
            this.leakSensorLabel.Name = "leakSensorLabel";
            this.leakSensorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.leakSensorLabel.Offline = false;
            this.leakSensorLabel.WordWrap = false;
            // 
            // leakDetector
            // 
            this.leakDetector.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.leakDetector, "leakDetector");
            this.leakDetector.Name = "leakDetector";
            this.leakDetector.TabStop = false;
            // 
            // leakDetectorState
            // 
            this.leakDetectorState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.leakDetectorState.ConsoleBackStyle = ElveZa.BackgroundStyleType.ReadBackup;
            this.leakDetectorState.ConsoleFontStyle = ElveZa.FontStyleType.TextStatusLabel;
            this.leakDetectorState.DecimalPlaces = -1;
            this.leakDetectorState.Exclusive = false;
            resources.ApplyResources(this.leakDetectorState, "leakDetectorState");
            this.leakDetectorState.ForeColor = System.Drawing.Color.Navy;
            this.leakDetectorState.Name = "leakDetectorState";
            this.leakDetectorState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.leakDetectorState.Offline = false;
            this.leakDetectorState.WordWrap = false;
            // 
            // powerSupplyDetail
            // 
            this.powerSupplyDetail.BackColor = System.Drawing.Color.Transparent;
            this.powerSupplyDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.powerSupplyDetail, "powerSupplyDetail");
            this.powerSupplyDetail.Name = "powerSupplyDetail";
            this.powerSupplyDetail.TabStop = false;
            this.powerSupplyDetail.Click += new System.EventHandler(this.powerSupplyDetail_Click);
            // 
            // uRIUSignal
            // 
            this.uRIUSignal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.uRIUSignal.ConsoleBackStyle = ElveZa.BackgroundStyleType.ReadBackup;
            this.uRIUSignal.ConsoleFontStyle = ElveZa.FontStyleType.TextStatusLabel;
            this.uRIUSignal.Cursor = System.Windows.Forms.Cursors.Default;
            this.uRIUSignal.DecimalPlaces = 3;
            this.uRIUSignal.Exclusive = false;
            resources.ApplyResources(this.uRIUSignal, "uRIUSignal");
            this.uRIUSignal.ForeColor = System.Drawing.Color.Navy;
            this.uRIUSignal.Name = "uRIUSignal";
            this.uRIUSignal.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.uRIUSignal.Offline = false;
            this.uRIUSignal.WordWrap = false;
            // 
            // powerSupplyState
            // 
            resources.ApplyResources(this.powerSupplyState, "powerSupplyState");
            this.powerSupplyState.Name = "powerSupplyState";
            this.powerSupplyState.TabStop = false;
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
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
            this.runState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runState.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.runState.ConsoleFontStyle = ElveZa.FontStyleType.Text;
            this.runState.DecimalPlaces = -1;
            this.runState.Exclusive = false;
            resources.ApplyResources(this.runState, "runState");
            this.runState.ForeColor = System.Drawing.Color.Navy;
            this.runState.Name = "runState";
            this.runState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.runState.Offline = false;
            this.runState.WordWrap = false;
            // 
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.Text;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.power.Offline = false;
            this.power.WordWrap = false;
            // 
            // powerLed
            // 
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = ElveZa.LED.Mode.Green;
            this.powerLed.Name = "powerLed";
            // 
            // runLED
            // 
            resources.ApplyResources(this.runLED, "runLED");
            this.runLED.Mode = ElveZa.LED.Mode.Green;
            this.runLED.Name = "runLED";
            // 
            // recycleValveState
            // 
            this.recycleValveState.BackColor = System.Drawing.Color.Transparent;
            this.recycleValveState.ConsoleBackStyle = ElveZa.BackgroundStyleType.ReadWriteControlReleaseAndReset;
            this.recycleValveState.ConsoleFontStyle = ElveZa.FontStyleType.TextLabelStatus;
            this.recycleValveState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recycleValveState.DecimalPlaces = -1;
            this.recycleValveState.Exclusive = false;
            resources.ApplyResources(this.recycleValveState, "recycleValveState");
            this.recycleValveState.ForeColor = System.Drawing.Color.Blue;
            this.recycleValveState.Name = "recycleValveState";
            this.recycleValveState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.recycleValveState.Offline = false;
            this.recycleValveState.WordWrap = false;
            this.recycleValveState.Click += new System.EventHandler(this.recycleValveState_Click);
            // 
            // purgeValveState
            // 
            this.purgeValveState.BackColor = System.Drawing.Color.Transparent;
            this.purgeValveState.ConsoleBackStyle = ElveZa.BackgroundStyleType.ReadWriteControlReleaseAndReset;
            this.purgeValveState.ConsoleFontStyle = ElveZa.FontStyleType.TextLabelStatus;
            this.purgeValveState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.purgeValveState.DecimalPlaces = -1;
            this.purgeValveState.Exclusive = false;
            resources.ApplyResources(this.purgeValveState, "purgeValveState");
            this.purgeValveState.ForeColor = System.Drawing.Color.Blue;
            this.purgeValveState.Name = "purgeValveState";
            this.purgeValveState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.purgeValveState.Offline = false;
            this.purgeValveState.WordWrap = false;
            this.purgeValveState.Click += new System.EventHandler(this.purgeValveState_Click);
            // 
            // purgeValveLabel
            // 
            this.purgeValveLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.purgeValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.purgeValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.purgeValveLabel.DecimalPlaces = -1;
            this.purgeValveLabel.Exclusive = false;
            resources.ApplyResources(this.purgeValveLabel, "purgeValveLabel");
            this.purgeValveLabel.ForeColor = System.Drawing.Color.Navy;
            this.purgeValveLabel.Name = "purgeValveLabel";
            this.purgeValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.purgeValveLabel.Offline = false;
            this.purgeValveLabel.WordWrap = false;
            // 
            // recycleValveLabel
            // 
            this.recycleValveLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.recycleValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.recycleValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.recycleValveLabel.DecimalPlaces = -1;
            this.recycleValveLabel.Exclusive = false;
            resources.ApplyResources(this.recycleValveLabel, "recycleValveLabel");
            this.recycleValveLabel.ForeColor = System.Drawing.Color.Navy;
            this.recycleValveLabel.Name = "recycleValveLabel";
            this.recycleValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.recycleValveLabel.Offline = false;
            this.recycleValveLabel.WordWrap = false;
            // 
            // LampLabel
            // 
            this.LampLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.LampLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.LampLabel.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.LampLabel.DecimalPlaces = -1;
            this.LampLabel.Exclusive = false;
            resources.ApplyResources(this.LampLabel, "LampLabel");
            this.LampLabel.ForeColor = System.Drawing.Color.Navy;
            this.LampLabel.Name = "LampLabel";
            this.LampLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.LampLabel.Offline = false;
            this.LampLabel.WordWrap = false;
            // 
            // flowCellTempSetpoint
            // 
            this.flowCellTempSetpoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.flowCellTempSetpoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.flowCellTempSetpoint.ConsoleFontStyle = ElveZa.FontStyleType.TextLabelStatus;
            this.flowCellTempSetpoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flowCellTempSetpoint.DecimalPlaces = -1;
            this.flowCellTempSetpoint.Exclusive = false;
            resources.ApplyResources(this.flowCellTempSetpoint, "flowCellTempSetpoint");
            this.flowCellTempSetpoint.ForeColor = System.Drawing.Color.Blue;
            this.flowCellTempSetpoint.Name = "flowCellTempSetpoint";
            this.flowCellTempSetpoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.flowCellTempSetpoint.Offline = false;
            this.flowCellTempSetpoint.WordWrap = false;
            this.flowCellTempSetpoint.Click += new System.EventHandler(this.flowCellTempSetpoint_Click);
            // 
            // flowCellTemp
            // 
            this.flowCellTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.flowCellTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.ReadBackup;
            this.flowCellTemp.ConsoleFontStyle = ElveZa.FontStyleType.TextStatusLabel;
            this.flowCellTemp.DecimalPlaces = 1;
            this.flowCellTemp.Exclusive = false;
            resources.ApplyResources(this.flowCellTemp, "flowCellTemp");
            this.flowCellTemp.ForeColor = System.Drawing.Color.Navy;
            this.flowCellTemp.Name = "flowCellTemp";
            this.flowCellTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.flowCellTemp.Offline = false;
            this.flowCellTemp.WordWrap = false;
            // 
            // flowCellTempLabel
            // 
            this.flowCellTempLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.flowCellTempLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.flowCellTempLabel.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.flowCellTempLabel.DecimalPlaces = -1;
            this.flowCellTempLabel.Exclusive = false;
            resources.ApplyResources(this.flowCellTempLabel, "flowCellTempLabel");
            this.flowCellTempLabel.ForeColor = System.Drawing.Color.Navy;
            this.flowCellTempLabel.Name = "flowCellTempLabel";
            this.flowCellTempLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.flowCellTempLabel.Offline = false;
            this.flowCellTempLabel.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // wasteConsoleLabel
            // 
            this.wasteConsoleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wasteConsoleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.wasteConsoleLabel.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.wasteConsoleLabel.DecimalPlaces = -1;
            this.wasteConsoleLabel.Exclusive = false;
            resources.ApplyResources(this.wasteConsoleLabel, "wasteConsoleLabel");
            this.wasteConsoleLabel.ForeColor = System.Drawing.Color.Navy;
            this.wasteConsoleLabel.Name = "wasteConsoleLabel";
            this.wasteConsoleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.wasteConsoleLabel.Offline = false;
            this.wasteConsoleLabel.WordWrap = false;
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
            this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.WordWrap = false;
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
            this.consoleLabel7.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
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
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Exclusive = false;
            resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
            this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.WordWrap = false;
            // 
            // consoleLabel9
            // 
            this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.BackStandard;
            this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.TextLabel;
            this.consoleLabel9.DecimalPlaces = -1;
            this.consoleLabel9.Exclusive = false;
            resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
            this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel9.Name = "consoleLabel9";
            this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel9.Offline = false;
            this.consoleLabel9.WordWrap = false;
            // 
            // RISchematicForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.leakSensorLabel);
            this.Controls.Add(this.recycleValveLabel);
            this.Controls.Add(this.recycleValveState);
            this.Controls.Add(this.recycleValvePictureBox);
            this.Controls.Add(this.consoleLabel9);
            this.Controls.Add(this.wasteConsoleLabel);
            this.Controls.Add(this.consoleLabel8);
            this.Controls.Add(this.powerSupplyDetail);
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
            this.Controls.Add(this.powerSupplyState);
            this.Controls.Add(this.uRIUSignal);
            this.Controls.Add(this.leakDetectorStateDetail);
            this.Controls.Add(this.leakDetector);
            this.Controls.Add(this.leakDetectorState);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "RISchematicForm";
            this.Deactivate += new System.EventHandler(this.riSchematicForm_Deactivate);
            this.Load += new System.EventHandler(this.RISchematicForm_Load);
            this.Activated += new System.EventHandler(this.riSchematicForm_Activated);
            this.Resize += new System.EventHandler(this.riSchematicForm_Resize);

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leakDetectorStateDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leakSensorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leakDetector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leakDetectorState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uRIUSignal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).EndInit();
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
            this.PerformLayout();

		}
		#endregion

        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Opens the log-entry dialog modally and preselects this instrument when a remote link
        /// exists. Without one, the dialog opens with no selection.
        /// </summary>
        private void menuItem33_Click(object sender, System.EventArgs e)
        {
            AddLogEntry F = new AddLogEntry();
            if (iRemoteRI != null)
            {
                F.SelectedInstrument = iRemoteRI.Name;
            }
            F.ShowDialog();
        }

		private void riSchematicForm_Resize(object sender, EventArgs e)
		{
			// These are cleared again on every resize, so the form keeps no control box, minimize
			// or maximize buttons.
			ControlBox  = false;
			MinimizeBox = false;
			MaximizeBox = false;
		}

		private void  GetStatusThread(out object statusObject)
		{		
			// The out value starts as null. It stays null when there is no remote link or when
			// reading RIStatusXml throws, in which case the exception is only logged.
			statusObject = null;
			try 
			{  
				if (iRemoteRI != null)
				{
					string riStatusXml = iRemoteRI.RIStatusXml;			
					statusObject   = riStatusXml;
				}
			}
			catch (System.Exception exc)
			{
				TraceLog.WriteException(exc);
			}
		}
		
		/// <summary>
		/// Receives the status object and expects either a string of status XML or null. With null,
		/// only the LEDs are updated, through SetRILeds with a null document.
		/// </summary>
		private void DisplayStatusData(object oStatusXml)
		{
			try 
			{
				
				bool isOnline = true;
				if (iRemoteRI != null)
				{
					// isOnline holds the negation of IRemoteRI.IsOnLine, and it stays true when
					// there is no remote link. The same value is assigned to Offline and passed to
					// toolbar.SetOffline and the AutoZero check below.
					isOnline = !iRemoteRI.IsOnLine;
				}
				Offline = isOnline;
					
				if (oStatusXml != null)
				{
					String statusXml = (String)oStatusXml;
					XmlDocument xmlDoc = new XmlDocument();
					// With no resolver, LoadXml resolves no external DTDs or entities referenced
					// by the status text.
					xmlDoc.XmlResolver = null;
					xmlDoc.LoadXml(statusXml);

					riRoot = xmlDoc.DocumentElement;
					bool isService = false;
					if (iRemoteRI != null)
					{
						isService = iRemoteRI.IsExclusive;
					}
					
					String stateInit = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
					// If a child element named here or below is absent, the XmlNode indexer
					// returns null and InnerText throws. The catch at the end logs this, and the
					// rest of that update is skipped.
					bool stateInitializing = riRoot["State"].InnerText == stateInit ? true : false;

					recycleValveState.TruncatedText = riRoot["RecycleValveState"].InnerText;
					purgeValveState.TruncatedText = riRoot["PurgeValveState"].InnerText;
					flowCellTemp.TruncatedText = riRoot["FlowCellTempCurrent"].InnerText;
                                            
					String boolOff = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
                    bool flowCellTempEnable = false;
                    // TryParse accepts only "true" or "false", ignoring case. Any other text
                    // leaves flowCellTempEnable false, and the setpoint label then shows the
                    // BooleanOff text.
                    bool.TryParse(riRoot["FlowCellTempEnable"].InnerText, out flowCellTempEnable);

					if (flowCellTempEnable == true)
					{
						flowCellTempSetpoint.TruncatedText = riRoot["FlowCellTempSetpoint"].InnerText;
					}
					else
					{
						flowCellTempSetpoint.TruncatedText = boolOff;
					}
                    toolbar.SetOffline("ri",isOnline, isService);

                    bool gotSystemFlow;
                    // Any exception from reading HasSystemFlow or enabling the button is ignored,
                    // so the StopFlow button keeps its previous state.
                    try
                    {
                        gotSystemFlow = Globals.HasSystemFlow;
                        toolbar.EnableButton(ConsoleToolBar.ToolButton.StopFlow, gotSystemFlow);
                    }
                    catch
                    {}
                    
					
					if (isService)
					{
						// In service mode, the form is marked Exclusive only while the remote
						// system itself is not exclusive.
						Exclusive = Globals.s_IRemote.RemoteSystem.IsExclusive == true ? false : true;
						
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !stateInitializing && Globals.s_IRemote.RemoteSystem.IsExclusive ? true : false);
					}
					else
					{
						Exclusive = true;
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !stateInitializing);
					}

					riTopForm.SetRILeds(this, xmlDoc, powerLed, runLED);

					String valveStateOn		= Resources.GetICSEnumeration("gBoolean", "BooleanOn_1B");
					String valveStateOff	= Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

					String sInstrumentName = null;
					if (iRemoteRI != null)
					{
						sInstrumentName = iRemoteRI.Name;
					}
				
				
					// AutoZero is enabled when isOnline is false and the system is interactive or
					// not in service mode. For example, with isOnline false, isService true and
					// IsInteractive false, the button is disabled.
					bool enablePanel = !isOnline && (Globals.s_IRemote.RemoteSystem.IsInteractive || !isService)? true: false;
                    toolbar.EnableButton(ConsoleToolBar.ToolButton.AutoZero, enablePanel);
                    // Image index 1 is shown while the remote system is exclusive, and 0
                    // otherwise.
                    toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ActivateSchematic, Globals.s_IRemote.RemoteSystem.IsExclusive ? 1 : 0);
					// This block runs after the matching one above, so its EnableButton call for
					// ActivateSchematic is the one left in effect, and it also requires Offline to
					// be false.
					if (isService)
					{
						Exclusive = Globals.s_IRemote.RemoteSystem.IsExclusive == true ? false : true;
						
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !Offline && !stateInitializing && Globals.s_IRemote.RemoteSystem.IsExclusive ? true: false);
					}
					else
					{
						Exclusive = true;
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !Offline && !stateInitializing);
					}
			
					String snString = Resources.GetString("RISchematic_SerialNumber");

					string leakDetState = riRoot["LeakDetectorState"].InnerText;
					// The detector icon is visible unless the state equals enumeration 3 or 4. The
					// icon itself is chosen by config first and then by state 1.
					bool leakDetStateF1 = leakDetState != Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_3")
                                       && leakDetState != Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_4");
					bool leakDetStateF2 = leakDetState == Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_1");

					bool leakDetConfig = riRoot["LeakDetectorConfig"].InnerText == Resources.GetICSEnumeration("tLeakDetectorConfig", "LeakDetectorConfig_1");

					// A config match takes precedence, so the disabled image is shown whatever the
					// state. Otherwise state 1 gives the leak-detected image, and any other state
					// gives the OK image.
					if  (leakDetConfig)
					{
						leakDetector.Image = leakSensorDisabledBm;
					}
					else if (leakDetStateF2)
					{
						leakDetector.Image = leakSensorLeakDetectedBm;
					}
					else 
					{
						leakDetector.Image = leakSensorOkBm;
					}
					leakDetector.Visible = leakDetStateF1;

					uRIUSignal.TruncatedText = riRoot["RIUSignal"].InnerText;

					// Only purge states 2 and 1 change the picture. For any other value, the
					// previous image is kept.
					if (purgeValveState.TruncatedText == Resources.GetICSEnumeration("tPurgeValveState", "PurgeValveState_2"))
					{
						pictureBox1.Image = purgeModeBmp;
					}
					else if (purgeValveState.TruncatedText == Resources.GetICSEnumeration("tPurgeValveState", "PurgeValveState_1"))
					{
						pictureBox1.Image = analyticalModeBmp;
					}
					// Recycle states 0, 1 and 2 each select a bitmap, and any other value leaves
					// the current image unchanged.
					if (recycleValveState.TruncatedText == Resources.GetICSEnumeration("tRecycleValveState", "RecycleValveState_0"))
					{
						recycleValvePictureBox.Image = noRecycleValveBmp;
					}
					else if (recycleValveState.TruncatedText == Resources.GetICSEnumeration("tRecycleValveState", "RecycleValveState_1"))
					{
						recycleValvePictureBox.Image = recycleValveRecycleBmp;
					}
					else if (recycleValveState.TruncatedText == Resources.GetICSEnumeration("tRecycleValveState", "RecycleValveState_2"))
					{
						recycleValvePictureBox.Image = recycleValveWasteBmp;
					}

					// Both power-supply controls are visible only in service mode. Clicking the
					// detail control reads voltages from riRoot.
					powerSupplyState.Visible  = Globals.isServiceMode;
					powerSupplyDetail.Visible = Globals.isServiceMode;
				}
				else
				{
					riTopForm.SetRILeds(this, null, powerLed, runLED); 
				}
			}
			catch (System.Exception exc)
			{
				TraceLog.WriteException(exc);
			}
		}

		private void riSchematicForm_Activated(object sender, EventArgs e)
		{
			if (!initialized)
			{   	
				initialized = true;
			}
			// Status polling is switched on only while the form is active.
			// riSchematicForm_Deactivate switches it off again.
			realtimeThread.EnableUpdates = true;
            // When the identity was invalid, helpFile and helpKeyword may still be null here, and
            // string concatenation treats a null as empty.
            F1HelpFilter.SetHelpID(this, "", helpFile + helpKeyword, identityInfo.HelpFile + ".chm");
		}

		private void riSchematicForm_Deactivate(object sender, EventArgs e)
		{
			realtimeThread.EnableUpdates = false;	  
            // Leaving the form gives up interactive control if it was held, resets the RI and
            // shows the exit message.
            ReleaseAndReset();
            F1HelpFilter.SetDefaultHelpID();
		}

		private ConsoleToolBar AddToolbar(Form f)
		{
			// Buttons appear in the order listed, with separators between them. The constructor
			// expects StopFlow, AutoZero, ActivateSchematic and ReturnHome to exist, because
			// DisplayStatusData enables and changes their images.
			ConsoleToolBar toolbar = new ConsoleToolBar(Size,
				new ConsoleToolBar.ToolButton[]
				{
					ConsoleToolBar.ToolButton.StopFlow,
					ConsoleToolBar.ToolButton.Separator, 
					ConsoleToolBar.ToolButton.AutoZero,
					ConsoleToolBar.ToolButton.Separator,
					ConsoleToolBar.ToolButton.ActivateSchematic,
					ConsoleToolBar.ToolButton.ReturnHome});

			// The toolbar keeps its own width but takes the full height of the form.
			toolbar.Size = new Size(toolbar.Width, Height);
			
			f.Controls.Add(toolbar);

            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));

            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.AutoZero, new ConsoleToolBar.ToolButtonDelegate(this.OnAutoZero));

			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ActivateSchematic, new ConsoleToolBar.ToolButtonDelegate(this.ActivateSchematic_Click));
			toolbar.SetButtonTooltip (ConsoleToolBar.ToolButton.AutoZero, Resources.GetString("ToolBar_AutoZeroTooltip"));

			return toolbar;
		}
       
		private void ReleaseAndReset()
		{
            // Nothing happens unless interactive control is currently held. This makes the call
            // harmless on every deactivation.
            if (Globals.s_IRemote.RemoteSystem.IsInteractive)
			{
                Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
                iRemoteRI.ResetRI();
                AcquityMessageBox.Show(Resources.GetString("RISchematic_ExitPrompt"), Resources.GetString("RISchematic_ExitCaption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.None);
			}
		}

		/// <summary>
		/// This works as a toggle: when interactive, it releases and resets through
		/// ReleaseAndReset, and otherwise it requests interactive control from the remote system.
		/// </summary>
		private void ActivateSchematic_Click(object sender, System.EventArgs e)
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
		private void serviceModeOnly_Visable(Object sender, EventArgs e)
		{
			// The cast requires the sender to be a MenuCommand, or it throws InvalidCastException.
			// The item is shown only in service mode.
			Crownwood.DotNetMagic.Menus.MenuCommand mItem        = (Crownwood.DotNetMagic.Menus.MenuCommand)sender;
			mItem.Visible = Globals.isServiceMode;
		}

        public void OnAutoZero(object sender, EventArgs e)
        {
            RIGlobals.AutoZero(this.iRemoteRI);
        }

		private void RISchematicForm_Load(object sender, EventArgs e)
		{
		}

		private void recycleValveState_Click(object sender, EventArgs e)
		{
            bool setRecycle;

            // The flag is true only when the label's current Text equals the RISchematic_Recycle
            // string, and it is then passed to SetRecycle.
            setRecycle = recycleValveState.Text == Resources.GetString("RISchematic_Recycle");
            
            RIGlobals.SetRecycle(iRemoteRI, setRecycle);

		}

		private void purgeValveState_Click(object sender, EventArgs e)
		{
            // The dialog opens preselected from the label: option 2 (setting 1) when the text
            // equals the Purge string, and option 1 (setting 0) otherwise. Only OK sends a
            // command, with setting 1 mapped to true.
            RadioParameterForm F = new RadioParameterForm(helpFile, helpKeyword);
			F.AutoScaleMode = AutoScaleMode.Font;
			F.Text = Resources.GetString("RISchematic_PurgeValve");
			F.Prompt = Resources.GetString("RISchematic_ValvePosition");
			F.Option1 = Resources.GetString("RISchematic_Normal"); 
			F.Option2 = Resources.GetString("RISchematic_Purge");

			if (purgeValveState.Text == Resources.GetString("RISchematic_Purge"))
			{
				F.Setting = 1;
			}
			else
			{
				F.Setting = 0;
			}
							
			if (F.ShowDialog() == DialogResult.OK)
			{
				iRemoteRI.SetPurgeValve(F.Setting == 1 ? true : false);
			}
		}
        
        /// <summary>
        /// The popup is hidden first, so each call either closes it or reopens it with new text.
        /// Position: with the mouse at (400,300) and a 200x100 popup, the location becomes
        /// (300,250), which centres it on the cursor.
        /// </summary>
        private void ShowDetail(bool doShow, int size, String detail)
        {
            if (info == null)
            {
                const bool bottomLeft = true;
                info = new ComponentInfo(bottomLeft, size);
            }
			
            if (info.Visible)
            {
                info.Hide();
            }
            if (doShow == true)
            {
                Point p;
                Point q;

				q = MousePosition;
				p = new Point(q.X, MousePosition.Y);
                p.Offset(-info.Width/2, -info.Height/2);
                info.Location = p;
                info.SetText(detail);
                info.Display(true);
            }
        }

        /// <summary>
        /// This builds three lines, one each for the +24, +15 and -15 readings, each followed by a
        /// space and the Volts unit. If riRoot is still null or an element is missing, the
        /// exception is swallowed and no popup appears.
        /// </summary>
        private void powerSupplyDetail_Click(object sender, EventArgs e)
        {
			try 
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

                String p24VDC  = riRoot["P24VDC"].InnerText;
                String p15VDC  = riRoot["P15VDC"].InnerText;
                String n15VDC  = riRoot["N15VDC"].InnerText;
				
				sb.Append(Resources.GetString("RISchematicForm_Plus24Volts"));
				sb.Append(p24VDC);
				sb.Append(" ");
				sb.Append(Resources.GetString("Volts"));
				sb.Append("\n");

				sb.Append(Resources.GetString("RISchematicForm_Plus15Volts"));
				sb.Append(p15VDC);
				sb.Append(" ");
				sb.Append(Resources.GetString("Volts"));
				sb.Append("\n");

				sb.Append(Resources.GetString("RISchematicForm_Minus15Volts"));
				sb.Append(n15VDC);
				sb.Append(" ");
				sb.Append(Resources.GetString("Volts"));
				sb.Append("\n");

				ShowDetail(true, 0, sb.ToString());
			}
			catch 
			{
			}
        }

		private void flowCellTempSetpoint_Click(object sender, EventArgs e)
		{
			// The setpoint text carries the DegreeC unit after a space. If the unit is found at
			// index i, the first i-1 characters are passed, so i=5 passes the first 4 characters.
			// Without the unit, the whole text is passed unchanged.
			int i = flowCellTempSetpoint.Text.IndexOf(Resources.GetString("DegreeC"));

			if (i > -1)
			{
				RIGlobals.ShowSetFlowCellTemp(this.iRemoteRI, flowCellTempSetpoint.Text.Substring(0, i - 1));
			}
			else
			{
				RIGlobals.ShowSetFlowCellTemp(this.iRemoteRI, flowCellTempSetpoint.Text);
			}
		}
    }
}
