/*
 * Draws a fluidics diagram and mirrors device state that the host pushes in through the interface
 * setters. Valve position codes pick images and names through two lookup tables, and the syringe
 * percentage picks one of 21 fill images. SetStatus uses the status code, together with the lock
 * and acquisition flags, to decide which buttons and clickable labels are enabled, which start or
 * stop icons they show, and what the shared MSGlobals flags say. Clicking a label opens a dialog,
 * and buttons act directly, but requests reach the device only after RemoteInterface has been
 * assigned. SetStatus reads the cached flow, volume, percent and time values when it is called, so
 * values pushed afterwards only take effect on the next SetStatus.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Summary description for IDEXFluidicsControl.
	/// </summary>
    public class IdexFluidicsControl : System.Windows.Forms.UserControl, UI.Controls.IIDEXFluidicsInterface, System.Windows.Forms.IContainerControl
	{
        //---------------------------------------------------------------------
        // Data 

        private ElveZa.Remote.IRemoteMS iRemoteMS = null;

        /// <summary>
        /// Holds the raw device code last accepted by SetDivertValvePosition, which is a key of
        /// divertValveLookup such as 7, not an image index. It starts at 0, which is not a key,
        /// until a valid position arrives.
        /// </summary>
        private int divertValvePositionIndex = 0;
        /// <summary>
        /// Last illumination mode string, taken from SetIlluminationMode or from the illumination
        /// dialog. It is null until either of them runs.
        /// </summary>
        private string illuminationMode;
        /// <summary>
        /// Parsed flow rate, shown in the flow label and used to seed the flow-rate dialog.
        /// </summary>
        private double currentFlowRate = 0;
        /// <summary>
        /// Fill volume as a whole number. IsRefillRequired compares it with currentVolumeLeft, and
        /// a refill counts as required only when it is strictly larger.
        /// </summary>
        private int currentFillVolume = 0;
        /// <summary>
        /// Whole-number volume left. Only SetVolumeLeft updates it; the two-argument SetFlowRate
        /// shows its volumeLeft text without storing it.
        /// </summary>
        private int currentVolumeLeft = 0;
        /// <summary>
        /// Syringe percentage after rounding. SyringeNotEmpty uses it to gate the start button in
        /// the Ready state.
        /// </summary>
        private int currentSyringePercentRemaining = 0;
        /// <summary>
        /// Holds the argument of SetTimeRemaining divided by 60. AppendTimeRemainingToStatusText is
        /// the only reader.
        /// </summary>
        private double currentSyringeTimeRemaining = 0;

        /// <summary>
        /// Starts locked, so the changeable value computed in SetStatus stays false until IsLocked
        /// is cleared or OverrideLockState toggles it.
        /// </summary>
        private bool isLocked = true;
        /// <summary>
        /// Set only through SetIsAcquiring. While true, SetStatus treats nothing as changeable.
        /// </summary>
        private bool isAcquiring = false;

        /// <summary>
        /// Maps raw divert-valve codes from the device to image index, display resource key and the
        /// name sent back to the remote interface.
        /// </summary>
        private Hashtable divertValveLookup;
        /// <summary>
        /// Maps raw select-valve codes to image index and names. Only the image index is used when
        /// displaying a position.
        /// </summary>
        private Hashtable selectValveLookup;

        private System.Windows.Forms.PictureBox syringePictureBox;
        private System.Windows.Forms.ImageList syringeImageList;
        private System.Windows.Forms.PictureBox fluidicsPictureBox;

        private ConsoleLabel probeLabel;
        private ConsoleLabel columnLabel;
        private ConsoleLabel lcLabel;
        private ConsoleLabel wasteLabel;
        private ConsoleLabel syringeLabel;
        private ConsoleLabel syringeFlowRateLabel;
        private ConsoleLabel reservoirALabel;
        private ConsoleLabel reservoirBLabel;
        private ConsoleLabel reservoirCLabel;
        private ConsoleLabel washLabel;
        private ConsoleLabel selectedReservoirLabel;
        private ConsoleLabel divertValvePositionLabel;
        private ConsoleLabel statusLabel;

        private ConsoleButton startStopInfusionButton;
        private ConsoleButton purgeButton;
        private ConsoleButton resetButton;
        private ConsoleButton refillButton;

        private ConsoleLabel emptyLabel;
        private ToolTip toolTip;
        private PictureBox selectValvePictureBox;
        private PictureBox divertValvePictureBox;
        private ConsoleLabel illuminationModeLabel;

        private ImageList divertValveImageList;
        private ImageList selectValveImageList;

        private ConsoleLabel fillVolumeLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Path handed to the fill-volume dialog each time it opens. It is null until
        /// SetFillVolumeSettingsFile runs.
        /// </summary>
        private string fillVolumeSettingsFile;

        #region Public Properties
        /// <summary>
        /// Hides the inherited ActiveControl with new. The getter always returns this control, and
        /// the setter discards what it is given.
        /// </summary>
        public new Control ActiveControl
        {
            get
            {
                return this;
            }
            set
            {
            }

        }
        #endregion

        /// <summary>
        /// InitializeComponent must run first, because the handler wiring, lookup setup and label
        /// text below all use controls it creates. The three MSGlobals handlers are static methods,
        /// so those clicks are not routed through iRemoteMS.
        /// </summary>
        public IdexFluidicsControl() 		
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Reservoir label Click Event
            selectedReservoirLabel.Click += new System.EventHandler(MSGlobals.OnChangeReservoir);

            // Purge button Click Event
            purgeButton.Click += new System.EventHandler(MSGlobals.OnPurgeFluidics);

            // Refill button Click Event
            refillButton.Click += new System.EventHandler(MSGlobals.OnRefillSyringe);

            // Setup the valve images
            divertValveLookup = new Hashtable();
            // Device codes 7, 1, 3 and 5 map to image indices 0 to 3, in the same order as the
            // keys set on divertValveImageList: Infusion, Waste, Combined, LC. The last argument,
            // for example "Infusion", is the exact string that divertValvePositionLabel_Click
            // sends to FluidicsFlowStateChange.
            divertValveLookup.Add(7, new ValvePositionInfo(0, "ValvePos_Infusion", "Infusion"));
            divertValveLookup.Add(1, new ValvePositionInfo(1, "ValvePos_Waste", "Waste"));
            divertValveLookup.Add(3, new ValvePositionInfo(2, "ValvePos_CombinedInfusion", "Combined"));
            divertValveLookup.Add(5, new ValvePositionInfo(3, "ValvePos_LC", "LC"));

            // Select-valve codes are not in image order. For example, code 2 shows image 0 and
            // code 0 shows image 1. ImageIndex clamps any index outside 0 to 9 to 0, so an entry
            // added with index 10 or more would show image 0.
            selectValveLookup = new Hashtable();
            selectValveLookup.Add(2, new ValvePositionInfo(0, "SelectValvePos_Infusion", "Infusion"));
            selectValveLookup.Add(0, new ValvePositionInfo(1, "SelectValvePos_Waste", "Waste"));
            selectValveLookup.Add(1, new ValvePositionInfo(2, "SelectValvePos_Wash", "Wash"));
            selectValveLookup.Add(3, new ValvePositionInfo(3, "SelectValvePos_ReservoirA", "ReservoirA"));
            selectValveLookup.Add(4, new ValvePositionInfo(4, "SelectValvePos_ReservoirB", "ReservoirB"));
            selectValveLookup.Add(5, new ValvePositionInfo(5, "SelectValvePos_ReservoirC", "ReservoirC"));

            // Fetch static resources
            probeLabel.Text = Resources.GetString("Fluidics_ProbeLabel");
            // Resource text replaces the designer's default text. washLabel uses the same key,
            // Fluidics_ReservoirWash, that SetSelectedReservoir shows for "Wash".
            syringeLabel.Text = Resources.GetString("Fluidics_SyringeLabel");
            columnLabel.Text = Resources.GetString("Fluidics_ColumnLabel");
            lcLabel.Text = Resources.GetString("Fluidics_LCLabel");
            wasteLabel.Text = Resources.GetString("Fluidics_WasteLabel");
            reservoirALabel.Text = Resources.GetString("Fluidics_ReservoirA");
            reservoirBLabel.Text = Resources.GetString("Fluidics_ReservoirB");
            reservoirCLabel.Text = Resources.GetString("Fluidics_ReservoirC");
            washLabel.Text = Resources.GetString("Fluidics_ReservoirWash");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// The image lists and the tooltip were created with components as their container, so
			// disposing components releases them. That only happens on an explicit dispose, not on
			// the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdexFluidicsControl));
            this.fluidicsPictureBox = new System.Windows.Forms.PictureBox();
            this.probeLabel = new ElveZa.ConsoleLabel();
            this.lcLabel = new ElveZa.ConsoleLabel();
            this.wasteLabel = new ElveZa.ConsoleLabel();
            this.syringeLabel = new ElveZa.ConsoleLabel();
            this.reservoirALabel = new ElveZa.ConsoleLabel();
            this.reservoirBLabel = new ElveZa.ConsoleLabel();
            this.selectedReservoirLabel = new ElveZa.ConsoleLabel();
            this.syringeFlowRateLabel = new ElveZa.ConsoleLabel();
            this.columnLabel = new ElveZa.ConsoleLabel();
            this.divertValvePositionLabel = new ElveZa.ConsoleLabel();
            this.statusLabel = new ElveZa.ConsoleLabel();
            this.startStopInfusionButton = new ElveZa.ConsoleButton();
            this.purgeButton = new ElveZa.ConsoleButton();
            this.resetButton = new ElveZa.ConsoleButton();
            this.refillButton = new ElveZa.ConsoleButton();
            this.syringePictureBox = new System.Windows.Forms.PictureBox();
            this.syringeImageList = new System.Windows.Forms.ImageList(this.components);
            this.emptyLabel = new ElveZa.ConsoleLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.reservoirCLabel = new ElveZa.ConsoleLabel();
            this.washLabel = new ElveZa.ConsoleLabel();
            this.selectValvePictureBox = new System.Windows.Forms.PictureBox();
            this.divertValvePictureBox = new System.Windows.Forms.PictureBox();
            this.illuminationModeLabel = new ElveZa.ConsoleLabel();
            this.divertValveImageList = new System.Windows.Forms.ImageList(this.components);
            this.selectValveImageList = new System.Windows.Forms.ImageList(this.components);
            this.fillVolumeLabel = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.fluidicsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirALabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirBLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedReservoirLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeFlowRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.divertValvePositionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopInfusionButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refillButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirCLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.washLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectValvePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.divertValvePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.illuminationModeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillVolumeLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // fluidicsPictureBox
            // 
            this.fluidicsPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fluidicsPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("fluidicsPictureBox.Image")));
            this.fluidicsPictureBox.InitialImage = null;
            this.fluidicsPictureBox.Location = new System.Drawing.Point(0, 0);
            this.fluidicsPictureBox.Name = "fluidicsPictureBox";
            this.fluidicsPictureBox.Size = new System.Drawing.Size(505, 339);
            this.fluidicsPictureBox.TabIndex = 0;
            this.fluidicsPictureBox.TabStop = false;
            // 
            // probeLabel
            // 
            this.probeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.probeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.probeLabel.ConsoleFontStyle = ElveZa.FontStyleType.LargeFont;
            this.probeLabel.DecimalPlaces = -1;
            this.probeLabel.Exclusive = false;
            this.probeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.probeLabel.ForeColor = System.Drawing.Color.Navy;
            this.probeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.probeLabel.Location = new System.Drawing.Point(168, 12);
            this.probeLabel.Name = "probeLabel";
            this.probeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.probeLabel.Offline = false;
            this.probeLabel.Size = new System.Drawing.Size(142, 16);
            this.probeLabel.TabIndex = 193;
            this.probeLabel.Text = "Probe";
            this.probeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.probeLabel.WordWrap = false;
            // 
            // lcLabel
            // 
            this.lcLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.lcLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.lcLabel.ConsoleFontStyle = ElveZa.FontStyleType.LargeFont;
            this.lcLabel.DecimalPlaces = -1;
            this.lcLabel.Exclusive = false;
            this.lcLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lcLabel.ForeColor = System.Drawing.Color.Navy;
            this.lcLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lcLabel.Location = new System.Drawing.Point(19, 320);
            this.lcLabel.Name = "lcLabel";
            this.lcLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.lcLabel.Offline = false;
            this.lcLabel.Size = new System.Drawing.Size(22, 16);
            this.lcLabel.TabIndex = 194;
            this.lcLabel.Text = "LC";
            this.lcLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lcLabel.WordWrap = false;
            // 
            // wasteLabel
            // 
            this.wasteLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wasteLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.wasteLabel.ConsoleFontStyle = ElveZa.FontStyleType.LargeFont;
            this.wasteLabel.DecimalPlaces = -1;
            this.wasteLabel.Exclusive = false;
            this.wasteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.wasteLabel.ForeColor = System.Drawing.Color.Navy;
            this.wasteLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.wasteLabel.Location = new System.Drawing.Point(106, 320);
            this.wasteLabel.Name = "wasteLabel";
            this.wasteLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.wasteLabel.Offline = false;
            this.wasteLabel.Size = new System.Drawing.Size(46, 16);
            this.wasteLabel.TabIndex = 195;
            this.wasteLabel.Text = "Waste";
            this.wasteLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.wasteLabel.WordWrap = false;
            // 
            // syringeLabel
            // 
            this.syringeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.syringeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.syringeLabel.ConsoleFontStyle = ElveZa.FontStyleType.LargeFont;
            this.syringeLabel.DecimalPlaces = -1;
            this.syringeLabel.Exclusive = false;
            this.syringeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.syringeLabel.ForeColor = System.Drawing.Color.Navy;
            this.syringeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.syringeLabel.Location = new System.Drawing.Point(258, 44);
            this.syringeLabel.Name = "syringeLabel";
            this.syringeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.syringeLabel.Offline = false;
            this.syringeLabel.Size = new System.Drawing.Size(56, 16);
            this.syringeLabel.TabIndex = 196;
            this.syringeLabel.Text = "Syringe";
            this.syringeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.syringeLabel.WordWrap = false;
            // 
            // reservoirALabel
            // 
            this.reservoirALabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.reservoirALabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.reservoirALabel.ConsoleFontStyle = ElveZa.FontStyleType.LargeFont;
            this.reservoirALabel.DecimalPlaces = -1;
            this.reservoirALabel.Exclusive = false;
            this.reservoirALabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.reservoirALabel.ForeColor = System.Drawing.Color.Navy;
            this.reservoirALabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.reservoirALabel.Location = new System.Drawing.Point(299, 310);
            this.reservoirALabel.Name = "reservoirALabel";
            this.reservoirALabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.reservoirALabel.Offline = false;
            this.reservoirALabel.Size = new System.Drawing.Size(46, 16);
            this.reservoirALabel.TabIndex = 197;
            this.reservoirALabel.Text = "A";
            this.reservoirALabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.reservoirALabel.WordWrap = false;
            // 
            // reservoirBLabel
            // 
            this.reservoirBLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.reservoirBLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.reservoirBLabel.ConsoleFontStyle = ElveZa.FontStyleType.LargeFont;
            this.reservoirBLabel.DecimalPlaces = -1;
            this.reservoirBLabel.Exclusive = false;
            this.reservoirBLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.reservoirBLabel.ForeColor = System.Drawing.Color.Navy;
            this.reservoirBLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.reservoirBLabel.Location = new System.Drawing.Point(351, 310);
            this.reservoirBLabel.Name = "reservoirBLabel";
            this.reservoirBLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.reservoirBLabel.Offline = false;
            this.reservoirBLabel.Size = new System.Drawing.Size(46, 16);
            this.reservoirBLabel.TabIndex = 198;
            this.reservoirBLabel.Text = "B";
            this.reservoirBLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.reservoirBLabel.WordWrap = false;
            // 
            // selectedReservoirLabel
            // 
            this.selectedReservoirLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.selectedReservoirLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.selectedReservoirLabel.ConsoleFontStyle = ElveZa.FontStyleType.Clickable;
            this.selectedReservoirLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.selectedReservoirLabel.DecimalPlaces = -1;
            this.selectedReservoirLabel.Exclusive = false;
            this.selectedReservoirLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.selectedReservoirLabel.ForeColor = System.Drawing.Color.Blue;
            this.selectedReservoirLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.selectedReservoirLabel.Location = new System.Drawing.Point(438, 175);
            this.selectedReservoirLabel.Name = "selectedReservoirLabel";
            this.selectedReservoirLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.selectedReservoirLabel.Offline = false;
            this.selectedReservoirLabel.Size = new System.Drawing.Size(64, 16);
            this.selectedReservoirLabel.TabIndex = 199;
            this.selectedReservoirLabel.Text = "A";
            this.selectedReservoirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selectedReservoirLabel.WordWrap = false;
            // 
            // syringeFlowRateLabel
            // 
            this.syringeFlowRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.syringeFlowRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.syringeFlowRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.Clickable;
            this.syringeFlowRateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.syringeFlowRateLabel.DecimalPlaces = 1;
            this.syringeFlowRateLabel.Exclusive = false;
            this.syringeFlowRateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.syringeFlowRateLabel.ForeColor = System.Drawing.Color.Blue;
            this.syringeFlowRateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.syringeFlowRateLabel.Location = new System.Drawing.Point(381, 99);
            this.syringeFlowRateLabel.Name = "syringeFlowRateLabel";
            this.syringeFlowRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.syringeFlowRateLabel.Offline = false;
            this.syringeFlowRateLabel.Size = new System.Drawing.Size(106, 16);
            this.syringeFlowRateLabel.TabIndex = 202;
            this.syringeFlowRateLabel.Text = "0 µL/min";
            this.syringeFlowRateLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syringeFlowRateLabel.WordWrap = false;
            this.syringeFlowRateLabel.Click += new System.EventHandler(this.syringeFlowRateLabel_Click);
            // 
            // columnLabel
            // 
            this.columnLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.columnLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.columnLabel.ConsoleFontStyle = ElveZa.FontStyleType.LargeFont;
            this.columnLabel.DecimalPlaces = -1;
            this.columnLabel.Exclusive = false;
            this.columnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.columnLabel.ForeColor = System.Drawing.Color.Navy;
            this.columnLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.columnLabel.Location = new System.Drawing.Point(37, 237);
            this.columnLabel.Name = "columnLabel";
            this.columnLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.columnLabel.Offline = false;
            this.columnLabel.Size = new System.Drawing.Size(64, 22);
            this.columnLabel.TabIndex = 203;
            this.columnLabel.Text = "Column";
            this.columnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.columnLabel.WordWrap = false;
            // 
            // divertValvePositionLabel
            // 
            this.divertValvePositionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.divertValvePositionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.divertValvePositionLabel.ConsoleFontStyle = ElveZa.FontStyleType.Clickable;
            this.divertValvePositionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.divertValvePositionLabel.DecimalPlaces = 0;
            this.divertValvePositionLabel.Exclusive = false;
            this.divertValvePositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.divertValvePositionLabel.ForeColor = System.Drawing.Color.Blue;
            this.divertValvePositionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.divertValvePositionLabel.Location = new System.Drawing.Point(14, 118);
            this.divertValvePositionLabel.Name = "divertValvePositionLabel";
            this.divertValvePositionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.divertValvePositionLabel.Offline = false;
            this.divertValvePositionLabel.Size = new System.Drawing.Size(87, 27);
            this.divertValvePositionLabel.TabIndex = 204;
            this.divertValvePositionLabel.Text = "Infusion";
            this.divertValvePositionLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.divertValvePositionLabel.WordWrap = false;
            this.divertValvePositionLabel.Click += new System.EventHandler(this.divertValvePositionLabel_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.statusLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.statusLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.statusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.statusLabel.DecimalPlaces = 0;
            this.statusLabel.Exclusive = false;
            this.statusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.statusLabel.Location = new System.Drawing.Point(362, 63);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.statusLabel.Offline = false;
            this.statusLabel.Size = new System.Drawing.Size(140, 16);
            this.statusLabel.TabIndex = 205;
            this.statusLabel.Text = "Idle";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.statusLabel.WordWrap = false;
            // 
            // startStopInfusionButton
            // 
            this.startStopInfusionButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.startStopInfusionButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.startStopInfusionButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.startStopInfusionButton.Exclusive = false;
            this.startStopInfusionButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.startStopInfusionButton.ForeColor = System.Drawing.Color.Navy;
            this.startStopInfusionButton.HasError = false;
            this.startStopInfusionButton.Location = new System.Drawing.Point(391, 13);
            this.startStopInfusionButton.Name = "startStopInfusionButton";
            this.startStopInfusionButton.Offline = false;
            this.startStopInfusionButton.Size = new System.Drawing.Size(28, 28);
            this.startStopInfusionButton.TabIndex = 207;
            this.startStopInfusionButton.ToolTip = "";
            this.startStopInfusionButton.UseVisualStyleBackColor = false;
            this.startStopInfusionButton.Click += new System.EventHandler(this.startStopInfusionButton_Click);
            // 
            // purgeButton
            // 
            this.purgeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.purgeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.purgeButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.purgeButton.Exclusive = false;
            this.purgeButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.purgeButton.ForeColor = System.Drawing.Color.Navy;
            this.purgeButton.HasError = false;
            this.purgeButton.Location = new System.Drawing.Point(459, 13);
            this.purgeButton.Name = "purgeButton";
            this.purgeButton.Offline = false;
            this.purgeButton.Size = new System.Drawing.Size(28, 28);
            this.purgeButton.TabIndex = 208;
            this.purgeButton.ToolTip = "";
            this.purgeButton.UseVisualStyleBackColor = false;
            // 
            // resetButton
            // 
            this.resetButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resetButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.resetButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.resetButton.Exclusive = false;
            this.resetButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.resetButton.ForeColor = System.Drawing.Color.Navy;
            this.resetButton.HasError = false;
            this.resetButton.Location = new System.Drawing.Point(8, 12);
            this.resetButton.Name = "resetButton";
            this.resetButton.Offline = false;
            this.resetButton.Size = new System.Drawing.Size(54, 29);
            this.resetButton.TabIndex = 209;
            this.resetButton.Text = "Reset";
            this.resetButton.ToolTip = "";
            this.resetButton.UseVisualStyleBackColor = false;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // refillButton
            // 
            this.refillButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.refillButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.refillButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.refillButton.Exclusive = false;
            this.refillButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.refillButton.ForeColor = System.Drawing.Color.Navy;
            this.refillButton.HasError = false;
            this.refillButton.Location = new System.Drawing.Point(425, 13);
            this.refillButton.Name = "refillButton";
            this.refillButton.Offline = false;
            this.refillButton.Size = new System.Drawing.Size(28, 28);
            this.refillButton.TabIndex = 210;
            this.refillButton.ToolTip = "";
            this.refillButton.UseVisualStyleBackColor = false;
            // 
            // syringePictureBox
            // 
            this.syringePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("syringePictureBox.Image")));
            this.syringePictureBox.Location = new System.Drawing.Point(318, 26);
            this.syringePictureBox.Name = "syringePictureBox";
            this.syringePictureBox.Size = new System.Drawing.Size(27, 106);
            this.syringePictureBox.TabIndex = 211;
            this.syringePictureBox.TabStop = false;
            // 
            // syringeImageList
            // 
            this.syringeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("syringeImageList.ImageStream")));
            MSImages.AddBlanks(this.syringeImageList, 21);  // its images are absent: blank placeholders
            this.syringeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.syringeImageList.Images.SetKeyName(0, "FluidicsSyringe0.gif");
            this.syringeImageList.Images.SetKeyName(1, "FluidicsSyringe5.gif");
            this.syringeImageList.Images.SetKeyName(2, "FluidicsSyringe10.gif");
            this.syringeImageList.Images.SetKeyName(3, "FluidicsSyringe15.gif");
            this.syringeImageList.Images.SetKeyName(4, "FluidicsSyringe20.gif");
            this.syringeImageList.Images.SetKeyName(5, "FluidicsSyringe25.gif");
            this.syringeImageList.Images.SetKeyName(6, "FluidicsSyringe30.gif");
            this.syringeImageList.Images.SetKeyName(7, "FluidicsSyringe35.gif");
            this.syringeImageList.Images.SetKeyName(8, "FluidicsSyringe40.gif");
            this.syringeImageList.Images.SetKeyName(9, "FluidicsSyringe45.gif");
            this.syringeImageList.Images.SetKeyName(10, "FluidicsSyringe50.gif");
            this.syringeImageList.Images.SetKeyName(11, "FluidicsSyringe55.gif");
            this.syringeImageList.Images.SetKeyName(12, "FluidicsSyringe60.gif");
            this.syringeImageList.Images.SetKeyName(13, "FluidicsSyringe65.gif");
            this.syringeImageList.Images.SetKeyName(14, "FluidicsSyringe70.gif");
            this.syringeImageList.Images.SetKeyName(15, "FluidicsSyringe75.gif");
            this.syringeImageList.Images.SetKeyName(16, "FluidicsSyringe80.gif");
            this.syringeImageList.Images.SetKeyName(17, "FluidicsSyringe85.gif");
            this.syringeImageList.Images.SetKeyName(18, "FluidicsSyringe90.gif");
            this.syringeImageList.Images.SetKeyName(19, "FluidicsSyringe95.gif");
            this.syringeImageList.Images.SetKeyName(20, "FluidicsSyringe100.gif");
            // 
            // emptyLabel
            // 
            this.emptyLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.emptyLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.emptyLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.emptyLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.emptyLabel.DecimalPlaces = 0;
            this.emptyLabel.Exclusive = false;
            this.emptyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.emptyLabel.ForeColor = System.Drawing.Color.Navy;
            this.emptyLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.emptyLabel.Location = new System.Drawing.Point(235, 60);
            this.emptyLabel.Name = "emptyLabel";
            this.emptyLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.emptyLabel.Offline = false;
            this.emptyLabel.Size = new System.Drawing.Size(79, 22);
            this.emptyLabel.TabIndex = 212;
            this.emptyLabel.Text = "Empty";
            this.emptyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.emptyLabel.WordWrap = false;
            // 
            // reservoirCLabel
            // 
            this.reservoirCLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.reservoirCLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.reservoirCLabel.ConsoleFontStyle = ElveZa.FontStyleType.LargeFont;
            this.reservoirCLabel.DecimalPlaces = -1;
            this.reservoirCLabel.Exclusive = false;
            this.reservoirCLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.reservoirCLabel.ForeColor = System.Drawing.Color.Navy;
            this.reservoirCLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.reservoirCLabel.Location = new System.Drawing.Point(407, 310);
            this.reservoirCLabel.Name = "reservoirCLabel";
            this.reservoirCLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.reservoirCLabel.Offline = false;
            this.reservoirCLabel.Size = new System.Drawing.Size(46, 16);
            this.reservoirCLabel.TabIndex = 213;
            this.reservoirCLabel.Text = "C";
            this.reservoirCLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.reservoirCLabel.WordWrap = false;
            // 
            // washLabel
            // 
            this.washLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.washLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.washLabel.ConsoleFontStyle = ElveZa.FontStyleType.LargeFont;
            this.washLabel.DecimalPlaces = -1;
            this.washLabel.Exclusive = false;
            this.washLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.washLabel.ForeColor = System.Drawing.Color.Navy;
            this.washLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.washLabel.Location = new System.Drawing.Point(210, 320);
            this.washLabel.Name = "washLabel";
            this.washLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.washLabel.Offline = false;
            this.washLabel.Size = new System.Drawing.Size(46, 16);
            this.washLabel.TabIndex = 214;
            this.washLabel.Text = "Wash";
            this.washLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.washLabel.WordWrap = false;
            // 
            // selectValvePictureBox
            // 
            this.selectValvePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("selectValvePictureBox.Image")));
            this.selectValvePictureBox.Location = new System.Drawing.Point(192, 150);
            this.selectValvePictureBox.Name = "selectValvePictureBox";
            this.selectValvePictureBox.Size = new System.Drawing.Size(80, 76);
            this.selectValvePictureBox.TabIndex = 215;
            this.selectValvePictureBox.TabStop = false;
            // 
            // divertValvePictureBox
            // 
            this.divertValvePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("divertValvePictureBox.Image")));
            this.divertValvePictureBox.Location = new System.Drawing.Point(23, 148);
            this.divertValvePictureBox.Name = "divertValvePictureBox";
            this.divertValvePictureBox.Size = new System.Drawing.Size(128, 76);
            this.divertValvePictureBox.TabIndex = 216;
            this.divertValvePictureBox.TabStop = false;
            // 
            // illuminationModeLabel
            // 
            this.illuminationModeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.illuminationModeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.illuminationModeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Clickable;
            this.illuminationModeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.illuminationModeLabel.DecimalPlaces = 0;
            this.illuminationModeLabel.Exclusive = false;
            this.illuminationModeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.illuminationModeLabel.ForeColor = System.Drawing.Color.Blue;
            this.illuminationModeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.illuminationModeLabel.Location = new System.Drawing.Point(14, 52);
            this.illuminationModeLabel.Name = "illuminationModeLabel";
            this.illuminationModeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.illuminationModeLabel.Offline = false;
            this.illuminationModeLabel.Size = new System.Drawing.Size(87, 27);
            this.illuminationModeLabel.TabIndex = 217;
            this.illuminationModeLabel.Text = "Illumination automatic";
            this.illuminationModeLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.illuminationModeLabel.WordWrap = false;
            this.illuminationModeLabel.Click += new System.EventHandler(this.illuminationLabel_Click);
            // 
            // divertValveImageList
            // 
            this.divertValveImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("divertValveImageList.ImageStream")));
            MSImages.AddBlanks(this.divertValveImageList, 4);  // its images are absent: blank placeholders
            this.divertValveImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.divertValveImageList.Images.SetKeyName(0, "FluidicsDivertValveInfusion.gif");
            this.divertValveImageList.Images.SetKeyName(1, "FluidicsDivertValveWaste.gif");
            this.divertValveImageList.Images.SetKeyName(2, "FluidicsDivertValveCombined.gif");
            this.divertValveImageList.Images.SetKeyName(3, "FluidicsDivertValveLC.gif");
            // 
            // selectValveImageList
            // 
            this.selectValveImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("selectValveImageList.ImageStream")));
            MSImages.AddBlanks(this.selectValveImageList, 6);  // its images are absent: blank placeholders
            this.selectValveImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.selectValveImageList.Images.SetKeyName(0, "FluidicsSelectValveValve.gif");
            this.selectValveImageList.Images.SetKeyName(1, "FluidicsSelectValveWaste.gif");
            this.selectValveImageList.Images.SetKeyName(2, "FluidicsSelectValveWash.gif");
            this.selectValveImageList.Images.SetKeyName(3, "FluidicsSelectValueReservoirA.gif");
            this.selectValveImageList.Images.SetKeyName(4, "FluidicsSelectValveReservoirB.gif");
            this.selectValveImageList.Images.SetKeyName(5, "FluidicsSelectValveReservoirC.gif");
            // 
            // fillVolumeLabel
            // 
            this.fillVolumeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.fillVolumeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.fillVolumeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Clickable;
            this.fillVolumeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fillVolumeLabel.DecimalPlaces = 0;
            this.fillVolumeLabel.Exclusive = false;
            this.fillVolumeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.fillVolumeLabel.ForeColor = System.Drawing.Color.Blue;
            this.fillVolumeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fillVolumeLabel.Location = new System.Drawing.Point(278, 135);
            this.fillVolumeLabel.Name = "fillVolumeLabel";
            this.fillVolumeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Simple;
            this.fillVolumeLabel.Offline = false;
            this.fillVolumeLabel.Size = new System.Drawing.Size(106, 16);
            this.fillVolumeLabel.TabIndex = 218;
            this.fillVolumeLabel.Text = "250 µL";
            this.fillVolumeLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fillVolumeLabel.WordWrap = false;
            this.fillVolumeLabel.Click += new System.EventHandler(this.fillVolumeLabel_Click);
            // 
            // IdexFluidicsControl
            // 
            this.Controls.Add(this.fillVolumeLabel);
            this.Controls.Add(this.illuminationModeLabel);
            this.Controls.Add(this.divertValvePictureBox);
            this.Controls.Add(this.selectValvePictureBox);
            this.Controls.Add(this.washLabel);
            this.Controls.Add(this.reservoirCLabel);
            this.Controls.Add(this.syringeLabel);
            this.Controls.Add(this.emptyLabel);
            this.Controls.Add(this.syringePictureBox);
            this.Controls.Add(this.refillButton);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.purgeButton);
            this.Controls.Add(this.startStopInfusionButton);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.divertValvePositionLabel);
            this.Controls.Add(this.columnLabel);
            this.Controls.Add(this.syringeFlowRateLabel);
            this.Controls.Add(this.selectedReservoirLabel);
            this.Controls.Add(this.reservoirBLabel);
            this.Controls.Add(this.reservoirALabel);
            this.Controls.Add(this.wasteLabel);
            this.Controls.Add(this.lcLabel);
            this.Controls.Add(this.probeLabel);
            this.Controls.Add(this.fluidicsPictureBox);
            this.Name = "IdexFluidicsControl";
            this.Size = new System.Drawing.Size(505, 339);
            ((System.ComponentModel.ISupportInitialize)(this.fluidicsPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirALabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirBLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedReservoirLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeFlowRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.divertValvePositionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopInfusionButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refillButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirCLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.washLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectValvePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.divertValvePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.illuminationModeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillVolumeLabel)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion

        #region IIDEXFluidicInterface Members
        /// <summary>
        /// Write-only. Until it is assigned, iRemoteMS is null and every click handler that needs
        /// it does nothing.
        /// </summary>
        public ElveZa.Remote.IRemoteMS RemoteInterface
        {
            set
            {
                iRemoteMS = value;
            }
        }

        /// <summary>
        /// Read by SetStatus when it computes changeable. Changing this property alone does not
        /// refresh the enabled state of any control.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return isLocked;
            }
            set
            {
                isLocked = value;
            }
        }

        /// <summary>
        /// Codes missing from divertValveLookup are ignored, so the picture, label and stored index
        /// all keep their previous values. For example, code 3 shows image 2, sets the label from
        /// the resource ValvePos_CombinedInfusion and stores 3.
        /// </summary>
        public void SetDivertValvePosition(int divertValvePosition)
        {
            if (divertValveLookup.ContainsKey(divertValvePosition))
            {
                ValvePositionInfo info = (ValvePositionInfo)divertValveLookup[divertValvePosition];

                // Fetch the image and update the control
                this.divertValvePictureBox.Visible = true;
                // The picture box is made visible before its image is swapped, so a box hidden
                // elsewhere reappears once a valid position arrives.
                this.divertValvePictureBox.Image = divertValveImageList.Images[info.ImageIndex];

                // Setup the label image
                this.divertValvePositionLabel.Text = info.Name;
                // Stores the raw code, not info.ImageIndex, because the valve dialog's result is
                // looked up again in divertValveLookup.
                this.divertValvePositionIndex = divertValvePosition;
            }
        }

        /// <summary>
        /// Unlike the divert valve, this updates only the picture: no label changes and no code is
        /// stored. For example, code 4 shows image 4, the ReservoirB picture. Unknown codes are
        /// ignored.
        /// </summary>
        public void SetSelectValvePosition(int selectValvePosition)
        {
            if (selectValveLookup.ContainsKey(selectValvePosition))
            {
                ValvePositionInfo info = (ValvePositionInfo)selectValveLookup[selectValvePosition];

                this.selectValvePictureBox.Visible = true;
                this.selectValvePictureBox.Image = selectValveImageList.Images[info.ImageIndex];
            }
        }

        /// <summary>
        /// The string is stored even when it matches none of the three values. In that case the
        /// label keeps its old text. Matching is exact and case-sensitive, so "auto" is not
        /// recognised.
        /// </summary>
        public void SetIlluminationMode(string illuminationMode)
        {
            this.illuminationMode = illuminationMode;

            if ("Auto" == illuminationMode)
            {
                this.illuminationModeLabel.Text = Resources.GetString("IlluminationMode_Auto");
            }
            else if ("On" == illuminationMode)
            {
                this.illuminationModeLabel.Text = Resources.GetString("IlluminationMode_On");
            }
            else if ("Off" == illuminationMode)
            {
                this.illuminationModeLabel.Text = Resources.GetString("IlluminationMode_Off");
            }
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer, with ties going to the even number. For
        /// example, 47.6 becomes 48, and integer division 48 / 5 = 9 selects the FluidicsSyringe45
        /// image, while 100 selects index 20.
        /// </summary>
        public void SetSyringePosition(double percentRemaining)
        {
            // Set the image
            currentSyringePercentRemaining = Convert.ToInt32(percentRemaining);

            // Values outside 0 to 100 keep the previous image. The rounded value is still stored
            // and still shown in the tooltip.
            if ((currentSyringePercentRemaining >= 0) &&
                (currentSyringePercentRemaining <= 100))
            {
                int imageIndex = Convert.ToInt32(currentSyringePercentRemaining / 5);

                this.syringePictureBox.Image = syringeImageList.Images[imageIndex];
            }

            // Set the Tooltip
            string toolTipText = string.Format(Resources.GetString("Fluidics_SyringeToolTip"), currentSyringePercentRemaining);

            toolTip.SetToolTip(this.syringePictureBox, toolTipText);

            this.emptyLabel.Text = Resources.GetString("Fluidics_SyringeEmpty");
            // Visibility tests the unrounded argument. For example, 0.3 hides the Empty label even
            // though the stored percent rounds to 0, which makes SyringeNotEmpty false.
            this.emptyLabel.Visible = (percentRemaining == 0);
        }

        public void SetTimeRemaining(double timeRemaining)
        {
            // For example, 150 is stored as 2.5. Nothing is displayed until SetStatus appends it
            // for Running or Ready.
            currentSyringeTimeRemaining = (timeRemaining / 60);
        }

        public void SetFlowRate(string flowRate)
        {
            currentFlowRate = Convert.ToDouble(flowRate);

            this.syringeFlowRateLabel.Text = currentFlowRate + " " + Resources.GetString("Fluidics_FlowUnits");
        }

        /// <summary>
        /// volumeLeft is inserted into the label as given. It is neither parsed nor stored, so
        /// IsRefillRequired is not affected.
        /// </summary>
        public void SetFlowRate(string flowRate, string volumeLeft)
        {
            currentFlowRate = Convert.ToDouble(flowRate);

            this.syringeFlowRateLabel.Text = volumeLeft + " µl remaining at " + currentFlowRate + " " + Resources.GetString("Fluidics_FlowUnits");
        }

        public void SetVolumeLeft(string volumeLeft)
        {
            // The text is parsed as a double and then rounded, so "249.6" becomes 250.
            currentVolumeLeft = Convert.ToInt32(Convert.ToDouble(volumeLeft));
        }

        public void SetFillVolume(string fillVolume)
        {
            // The label shows the rounded value. For example, "250.4" displays as 250 followed by
            // the unit text.
            currentFillVolume = Convert.ToInt32(Convert.ToDouble(fillVolume));

            this.fillVolumeLabel.Text = currentFillVolume.ToString() + " " + Resources.GetString("Fluidics_FillVolumeUnits");
        }

        public void SetFillVolumeSettingsFile(string fileName)
        {
            this.fillVolumeSettingsFile = fileName;
        }

        /// <summary>
        /// Any text set here is replaced the next time SetStatus runs.
        /// </summary>
        public void SetStatusText(string status)
        {
            this.statusLabel.Text = status;
        }

        /// <summary>
        /// The resource key is built from the code, so 7 reads "IdexFluidicsStatus7". The status
        /// text is written before any case runs, so the time suffix for Running and Ready is
        /// appended to that text. Each case then sets the button icons, the enabled states and
        /// every MSGlobals flag.
        /// </summary>
        public void SetStatus(int status)
        {
            string statusString = "IdexFluidicsStatus" + status.ToString();
            this.statusLabel.Text = Resources.GetString(statusString);

            // Hide the reset button by default 
            this.resetButton.Visible = false;

            // Evaluated once per call, so later changes to lock or acquisition state need another
            // SetStatus call to show.
            bool changeable = ((!isAcquiring) && (!IsLocked));

            switch (status)
            {
                case 0:     // Hardware configuration error
                    EnableAllFluidicsControls(false);
                    // All three flags true means start icons and start tooltips on every button.
                    SetFluidicsButtons(true, true, true);

                    this.resetButton.Visible = true;
                    this.resetButton.Enabled = true;

                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = false;
                    this.purgeButton.Enabled = false;

                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = false;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                case 1:     // Idle
                    EnableAllFluidicsControls(false);
                    SetFluidicsButtons(true, true, true);

                    this.resetButton.Enabled = false;

                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = false;
                    this.purgeButton.Enabled = false;

                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = false;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;

                case 2:     // Running
                    // Running and Ready are the only states that show time remaining.
                    AppendTimeRemainingToStatusText();
                    EnableAllFluidicsControls(false);

                    // Change the Flow Text
                    this.syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.Clickable;
                    // EnableAllFluidicsControls just disabled every clickable label. The flow
                    // label is re-styled here so the rate stays adjustable while running, with
                    // Exclusive following !changeable.
                    this.syringeFlowRateLabel.Exclusive = !changeable;
                    // Passing false for infusion switches the start/stop button to its stop icon.
                    // The button is enabled only when changeable, so the user can stop the flow.
                    SetFluidicsButtons(false, true, true);

                    this.resetButton.Enabled = false;

                    this.startStopInfusionButton.Enabled = changeable;
                    this.refillButton.Enabled = false;
                    this.purgeButton.Enabled = false;

                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = false;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                case 3:     // Refilling
                    EnableAllFluidicsControls(false);
                    // The refill button shows its stop icon. It is enabled only when changeable.
                    SetFluidicsButtons(true, true, false);

                    this.resetButton.Enabled = false;

                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = changeable;
                    this.purgeButton.Enabled = false;

                    MSGlobals.refillAvailable = changeable;
                    MSGlobals.purgeAvailable = false;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = true;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                case 4:     // Purging
                    EnableAllFluidicsControls(false);
                    // The purge button shows its stop icon, and purgeAvailable follows changeable.
                    SetFluidicsButtons(true, false, true);

                    this.resetButton.Enabled = false;

                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = false;
                    this.purgeButton.Enabled = changeable;

                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = changeable;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = true;
                    MSGlobals.isWashing = false;
                    break;
                case 5:     // Washing
                    EnableAllFluidicsControls(false);
                    SetFluidicsButtons(true, true, true);

                    this.resetButton.Enabled = false;

                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = false;
                    this.purgeButton.Enabled = false;

                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = false;
                    MSGlobals.washAvailable = changeable;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = true;
                    break;
                case 6:     // Selecting
                    EnableAllFluidicsControls(false);
                    SetFluidicsButtons(true, true, true);

                    this.resetButton.Enabled = false;

                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = false;
                    this.purgeButton.Enabled = false;

                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = false;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                case 7:     // Ready
                    // Ready is the only state that re-enables every clickable label, and only when
                    // changeable. Start also needs a non-empty syringe. Refill needs fill volume
                    // above volume left: fill 250 and left 100 enables it, while fill 250 and left
                    // 250 does not.
                    AppendTimeRemainingToStatusText();
                    EnableAllFluidicsControls(changeable);
                    SetFluidicsButtons(true, true, true);

                    this.resetButton.Visible = false;
                    this.resetButton.Enabled = false;

                    this.startStopInfusionButton.Enabled = (changeable && SyringeNotEmpty());
                    this.refillButton.Enabled = (changeable && IsRefillRequired());
                    this.purgeButton.Enabled = (changeable);

                    MSGlobals.refillAvailable = (changeable && IsRefillRequired());
                    MSGlobals.purgeAvailable = (changeable);
                    MSGlobals.washAvailable = (changeable);
                    MSGlobals.changeReservoirAvailable = (changeable);
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                case 8:     // Injection
                    EnableAllFluidicsControls(false);
                    // Injection and code 0 both show the reset button and enable it.
                    this.resetButton.Visible = true;
                    SetFluidicsButtons(true, true, true);

                    this.resetButton.Enabled = true;

                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = false;
                    this.purgeButton.Enabled = false;

                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = false;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                case 9:     // Injection Hold
                    // This state does not call SetFluidicsButtons, so the icons from the previous
                    // status remain. The reset button stays hidden because it was hidden above.
                    EnableAllFluidicsControls(false);

                    this.resetButton.Enabled = false;

                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = false;
                    this.purgeButton.Enabled = false;

                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = false;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                case 10:    // Changing
                    EnableAllFluidicsControls(false);

                    // The reservoir label is re-styled after the global disable, so the reservoir
                    // stays selectable while changing.
                    this.selectedReservoirLabel.ConsoleFontStyle = FontStyleType.Clickable;
                    this.selectedReservoirLabel.Exclusive = !changeable;
                    SetFluidicsButtons(true, true, true);

                    this.resetButton.Enabled = false;

                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = false;
                    this.purgeButton.Enabled = changeable;

                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = changeable;
                    MSGlobals.washAvailable = changeable;
                    MSGlobals.changeReservoirAvailable = changeable;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                // Unknown codes, like code 0, offer only the reset button. This case does not call
                // SetFluidicsButtons, so the icons stay as they were.
                default:    // Unexpected value
                    EnableAllFluidicsControls(false);

                    this.resetButton.Visible = true;
                    this.resetButton.Enabled = true;

                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = false;
                    this.purgeButton.Enabled = false;

                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = false;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Sets the same style and Exclusive value on all five clickable labels together. This
        /// method does not detach their Click handlers.
        /// </summary>
        private void EnableAllFluidicsControls(bool enable)
        {
            if (enable)
            {
                divertValvePositionLabel.ConsoleFontStyle = FontStyleType.Clickable;
                syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.Clickable;
                selectedReservoirLabel.ConsoleFontStyle = FontStyleType.Clickable;
                illuminationModeLabel.ConsoleFontStyle = FontStyleType.Clickable;
                fillVolumeLabel.ConsoleFontStyle = FontStyleType.Clickable;
            }
            else
            {
                divertValvePositionLabel.ConsoleFontStyle = FontStyleType.Disabled;
                syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.Disabled;
                selectedReservoirLabel.ConsoleFontStyle = FontStyleType.Disabled;
                illuminationModeLabel.ConsoleFontStyle = FontStyleType.Disabled;
                fillVolumeLabel.ConsoleFontStyle = FontStyleType.Disabled;
            }

            divertValvePositionLabel.Exclusive = !enable;
            syringeFlowRateLabel.Exclusive = !enable;
            selectedReservoirLabel.Exclusive = !enable;
            illuminationModeLabel.Exclusive = !enable;
            fillVolumeLabel.Exclusive = !enable;
        }

        /// <summary>
        /// Uses the rounded percent, so an input of 0.4 counts as empty.
        /// </summary>
        private bool SyringeNotEmpty()
        {
            return (this.currentSyringePercentRemaining > 0);
        }

        /// <summary>
        /// Strictly greater, so equal volumes, or both still at 0, mean no refill is required.
        /// </summary>
        public bool IsRefillRequired()
        {
            return (currentFillVolume > currentVolumeLeft);
        }

        /// <summary>
        /// Only the next SetStatus call reads this flag.
        /// </summary>
        public void SetIsAcquiring(bool isAcquiring)
        {
            this.isAcquiring = isAcquiring;
        }

        /// <summary>
        /// For each button, true selects the start icon and tooltip and false selects the stop icon
        /// and tooltip. Each call loads the embedded GIFs again by manifest name, so those names
        /// must match the embedded resources exactly.
        /// </summary>
        private void SetFluidicsButtons(bool startInfusion, bool startPurge, bool startRefill)
        {
            // Load the image from the resource library
            System.Reflection.Assembly controlAssembly = this.GetType().Assembly;
            // The same variable is reused for all three resource streams.
            System.IO.Stream iconStream = null;

            // Infusion
            if (startInfusion)
            {
                iconStream = controlAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsFlowStart.gif");
                this.startStopInfusionButton.Image = new Bitmap(iconStream);
                this.toolTip.SetToolTip(this.startStopInfusionButton, Resources.GetString("Fluidics_StartInfusion"));
            }
            else
            {
                iconStream = controlAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsFlowStop.gif");
                this.startStopInfusionButton.Image = new Bitmap(iconStream);
                this.toolTip.SetToolTip(this.startStopInfusionButton, Resources.GetString("Fluidics_StopInfusion"));
            }

            // Purge
            if (startPurge)
            {
                iconStream = controlAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsPurgeStart.gif");
                this.purgeButton.Image = new Bitmap(iconStream);
                this.toolTip.SetToolTip(this.purgeButton, Resources.GetString("Fluidics_Purge"));
            }
            else
            {
                iconStream = controlAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsPurgeStop.gif");
                this.purgeButton.Image = new Bitmap(iconStream);
                this.toolTip.SetToolTip(this.purgeButton, Resources.GetString("Fluidics_StopPurge"));
            }

            // Refill
            if (startRefill)
            {
                iconStream = controlAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsRefillStart.gif");
                this.refillButton.Image = new Bitmap(iconStream);
                this.toolTip.SetToolTip(this.refillButton, Resources.GetString("Fluidics_Refill"));
            }
            else
            {
                iconStream = controlAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsRefillStop.gif");
                this.refillButton.Image = new Bitmap(iconStream);
                this.toolTip.SetToolTip(this.refillButton, Resources.GetString("Fluidics_StopRefill"));
            }
        }

        private void AppendTimeRemainingToStatusText()
        {
            // A value of 2.5 appends " - 2.50 " followed by the unit text. Each call appends
            // again, so it relies on SetStatus having just reset the text.
            this.statusLabel.Text = this.statusLabel.Text + " - " + string.Format("{0:0.00}", currentSyringeTimeRemaining) + " " + Resources.GetString("Fluidics_TimeRemainingUnits");
        }

        /// <summary>
        /// Matching is exact. Any other value, including null, shows the "changing" resource text.
        /// </summary>
        public void SetSelectedReservoir(string selectedReservoir)
        {
            if (selectedReservoir == "A")
            {
                this.selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirA");
            }
            else if (selectedReservoir == "B")
            {
                this.selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirB");
            }
            else if (selectedReservoir == "C")
            {
                this.selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirC");
            }
            else if (selectedReservoir == "Wash")
            {
                this.selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirWash");
            }
            else
            {
                this.selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirChanging");
            }
        }

        public void OverrideLockState()
        {
            // The global receives the lock state from before the toggle. For example, when locked
            // (true) the global becomes true and IsLocked becomes false. No SetStatus call
            // follows, so control states stay as they are until the next status update.
            MSGlobals.isAcquringControlOn = this.IsLocked;

            this.IsLocked = !this.IsLocked;
        }

        /// <summary>
        /// The dialog opens on the stored raw code. Only an OK result whose code is in
        /// divertValveLookup is sent, as the entry's RealName, for example "LC" for code 5. The
        /// display itself waits for the next SetDivertValvePosition.
        /// </summary>
        private void divertValvePositionLabel_Click(object sender, System.EventArgs e)
        {
            SetFluidicsValveForm form = new SetFluidicsValveForm();

            form.CurrentFlowState = this.divertValvePositionIndex;

            if (form.ShowDialog() == DialogResult.OK)
            {
                if ((this.iRemoteMS != null) && (divertValveLookup.ContainsKey(form.CurrentFlowState)))
                {
                    ValvePositionInfo info = (ValvePositionInfo)divertValveLookup[form.CurrentFlowState];
                    // Change the flow state
                    iRemoteMS.FluidicsFlowStateChange(info.RealName);
                }
            }
        }

        /// <summary>
        /// Any result other than Cancel sends the rate, whereas the valve and illumination dialogs
        /// need OK. currentFlowRate is not changed here; SetFlowRate updates it later.
        /// </summary>
        private void syringeFlowRateLabel_Click(object sender, System.EventArgs e)
        {
            SetFluidicsFlowRateForm form = new SetFluidicsFlowRateForm();

            form.FlowRate = this.currentFlowRate;

            if (form.ShowDialog() != DialogResult.Cancel)
            {
                if (this.iRemoteMS != null)
                {
                    // Change the flow state
                    iRemoteMS.FluidicsFlowRateChange(Convert.ToDouble(form.FlowRate));
                }
            }
        }

        /// <summary>
        /// The dialog receives the settings file path and the current fill volume. Any result other
        /// than Cancel sends the new value. Local fields update only when SetFillVolume is called
        /// again.
        /// </summary>
        private void fillVolumeLabel_Click(object sender, System.EventArgs e)
        {
            SetFluidicsFillVolumeForm form = new SetFluidicsFillVolumeForm();

            form.FillVolumeSettingsFile = this.fillVolumeSettingsFile;
            form.FillVolume = this.currentFillVolume;

            if (form.ShowDialog() != DialogResult.Cancel)
            {
                if (this.iRemoteMS != null)
                {
                    // Change the fill volume
                    iRemoteMS.FluidicsFillVolumeChange(form.FillVolume);
                }
            }
        }

        /// <summary>
        /// A single toggle call to the remote, so the start or stop direction is not chosen here.
        /// </summary>
        private void startStopInfusionButton_Click(object sender, System.EventArgs e)
        {
            if (this.iRemoteMS != null)
            {
                iRemoteMS.FluidicsStartStop();
            }
        }

        /// <summary>
        /// The button is visible only in code 0, Injection and unknown states, as set by SetStatus.
        /// </summary>
        private void resetButton_Click(object sender, System.EventArgs e)
        {
            if (this.iRemoteMS != null)
            {
                iRemoteMS.FluidicsReset();
            }
        }
        
        /// <summary>
        /// Public, so a button outside this control can be wired to it.
        /// </summary>
        public void lockOverrideButton_Click(object sender, System.EventArgs e)
        {
            OverrideLockState();
        }

        /// <summary>
        /// On OK, the local mode is updated even when no remote interface is set. The label text
        /// changes only when SetIlluminationMode is called again.
        /// </summary>
        private void illuminationLabel_Click(object sender, System.EventArgs e)
        {
            SetFluidicsIlluminationForm form = new SetFluidicsIlluminationForm();

            // Store the current illumination mode
            form.IlluminationMode = this.illuminationMode;

            // Attempting to change the illumination
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Store the new value in the current setting
                this.illuminationMode = form.IlluminationMode;

                if (this.iRemoteMS != null)
                {
                    // Notify the iRemote control of the new setting
                    iRemoteMS.FluidicsIlluminationChange(this.illuminationMode);
                }
            }
        }

        /// <summary>
        /// Forwards an injection request when a remote interface is assigned, and otherwise does
        /// nothing.
        /// </summary>
        private void injectionButton_Click(object sender, System.EventArgs e)
        {
            if (this.iRemoteMS != null)
            {
                iRemoteMS.FluidicsInjection();
            }
        }

        /// <summary>
        /// Holds one valve position: an image index into the matching image list, a resource key
        /// for the display name, and the plain name sent to the remote interface.
        /// </summary>
        public class ValvePositionInfo
        {
            #region Data Members

		    /// <summary>
		    /// Always within 0 to 9, because of the clamping setter.
		    /// </summary>
		    private int imageIndex;
		    /// <summary>
		    /// Resource key that Name resolves each time it is read.
		    /// </summary>
		    private string resourceName;
		    /// <summary>
		    /// Stored unchanged. For the divert valve, divertValvePositionLabel_Click passes it to
		    /// FluidicsFlowStateChange.
		    /// </summary>
		    private string realName;

		    #endregion

            #region Constructors

            /// <summary>
            /// Assigns through the ImageIndex property so the clamp applies at construction.
            /// </summary>
            public ValvePositionInfo(int imageIndex, string resourceName, string realName)
            {
                this.ImageIndex = imageIndex;
                this.resourceName = resourceName;
                this.RealName = realName;
            }

            #endregion

            #region Public Properties
            public int ImageIndex
            {
                get 
                { 
                    return imageIndex;
                }
                // Any value outside 0 to 9 is replaced with 0 without error. For example, 12
                // stores 0 and shows the first image.
                set 
                {
                    // Validate the new value
                    if ((value >= 0) && (value < 10))
                    {
                        imageIndex = value;
                    }
                    else
                    {
                        imageIndex = 0;
                    }
                }
            }

            public string RealName
            {
                get 
                { 
                    return realName;
                }
                set 
                {
                    realName = value;
                }
            }

            /// <summary>
            /// Looked up again on every read, so it is not cached.
            /// </summary>
            public string Name
            {
                get
                {
                    return Resources.GetString(resourceName);
                }
            }
            #endregion
        }
    }
}
