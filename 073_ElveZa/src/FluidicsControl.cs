/*
 * A Windows Forms user control that draws the fluidics diagram and mirrors instrument state pushed
 * into it through public setters: valve position, syringe level, flow rate, solenoids, selected
 * reservoir and a numeric status code. SetStatus turns that code into button images, tooltips and
 * enabled states, and writes matching availability and activity flags into the shared static
 * fields of MSGlobals. It reads values cached by earlier setter calls, so SetSyringePosition,
 * SetTimeRemaining, SetIsAcquiring and IsLocked should be updated before SetStatus for the view to
 * reflect them. Valve, flow-rate, start/stop and reset clicks go to the IRemoteMS given through
 * RemoteInterface, and send nothing while it is null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;
using System.Collections;

namespace ElveZa
{
    /// <summary>
    ///  The Control for the flow to the instrument that contains a PictureBox
    ///  that has the image of the fluidics on the system.
    /// </summary>
    public class FluidicsControl : UserControl
    {
        /// <summary>
        /// Remote endpoint for user actions; null until RemoteInterface is assigned, and every
        /// handler that uses it checks for null first.
        /// </summary>
        private IRemoteMS iRemoteMS;
        /// <summary>
        /// Key of the last recognised valve position, used to preselect the valve dialog; an
        /// unrecognised position leaves the previous key in place.
        /// </summary>
        private int valvePositionIndex;
        /// <summary>
        /// Last flow rate parsed by either SetFlowRate overload, handed to the flow-rate dialog as
        /// its starting value.
        /// </summary>
        private int currentFlowRate = 0;
        /// <summary>
        /// Syringe fill level rounded to a whole percent; it picks the syringe image and drives
        /// SyringeNotEmpty and IsRefillRequired.
        /// </summary>
        private int currentSyringePercentRemaining = 0;
        private int currentVolumeLeft = 0;
        /// <summary>
        /// Argument of SetTimeRemaining divided by 60, shown with two decimals in the status text
        /// for the PrimeTubing and Ready states.
        /// </summary>
        private double currentSyringeTimeRemaining = 0;
        /// <summary>
        /// Combined with isLocked in SetStatus: controls are editable only when neither is set.
        /// </summary>
        private bool isAcquiring = false;
        /// <summary>
        /// Maps each valve position's integer value to its ValvePositionInfo; filled once in the
        /// constructor.
        /// </summary>
        private Hashtable lookup;
        /// <summary>
        /// Starts true, so SetStatus treats the control as not editable until IsLocked is cleared
        /// or the lock override toggles it.
        /// </summary>
        private bool isLocked = true;
        private PictureBox valvePictureBox;
        private ImageList valveImageList;
        private PictureBox fluidicsPictureBox;
        private ConsoleLabel probeLabel;
        private ConsoleLabel lcLabel;
        private ConsoleLabel wasteLabel;
        private ConsoleLabel syringeLabel;
        private ConsoleLabel reservoirALabel;
        private ConsoleLabel reservoirBLabel;
        private ConsoleLabel selectedReservoirLabel;
        private ConsoleLabel solenoidBLabel;
        private ConsoleLabel solenoidALabel;
        private ConsoleLabel syringeFlowRateLabel;
        private ConsoleLabel columnLabel;
        private ConsoleLabel valvePositionLabel;
        private ConsoleLabel statusLabel;
        private ConsoleButton startStopInfusionButton;
        private ConsoleButton purgeButton;
        private ConsoleButton resetButton;
        private ConsoleButton refillButton;
        private PictureBox syringePictureBox;
        private ImageList syringeImageList;
        private ConsoleLabel emptyLabel;
        private ToolTip toolTip;
        private IContainer components;

        /// <summary>
        /// Constructor for FluidicsControl class.
        /// </summary>
        public FluidicsControl()
        {
            // Must run before the rest of the constructor, because the handlers and texts below
            // reference controls it creates.
            InitializeComponent();

            // Add the click handlers to the reservoir label and the purge and refill buttons.
            this.selectedReservoirLabel.Click += new EventHandler(MSGlobals.OnChangeReservoir);
            // Purge and refill clicks go to shared MSGlobals handlers rather than to the remote
            // interface used by the other buttons.
            this.purgeButton.Click += new EventHandler(MSGlobals.OnPurgeFluidics);
            this.refillButton.Click += new EventHandler(MSGlobals.OnRefillSyringe);

            // Map the valve positions to their images and names.
            lookup = new Hashtable();
            // Keys are the integer values of the valve enum, matching the int passed to
            // SetValvePosition; Hashtable.Add throws on a duplicate key, so two enum members with
            // equal values would fail construction. The first argument is the slot in
            // valveImageList, the second the resource key for the displayed name, and the third
            // the name sent to the remote interface.
            lookup.Add
                ((Int32)MSGlobals.MSValvePositions.Infusion,
                 new ValvePositionInfo(0, "ValvePos_Infusion", "Infusion"));
            lookup.Add
                ((Int32)MSGlobals.MSValvePositions.ReFill,
                 new ValvePositionInfo(1, "ValvePos_Refill", "Refill"));
            lookup.Add
                ((Int32)MSGlobals.MSValvePositions.Waste,
                 new ValvePositionInfo(2, "ValvePos_Waste", "Waste"));
            lookup.Add
                ((Int32)MSGlobals.MSValvePositions.CombinedInfusion,
                 new ValvePositionInfo(3, "ValvePos_CombinedInfusion", "Combined"));
            lookup.Add
                ((Int32)MSGlobals.MSValvePositions.CombinedRefill,
                 new ValvePositionInfo(4, "ValvePos_CombinedRefill", "CombinedRefill"));
            lookup.Add
                ((Int32)MSGlobals.MSValvePositions.LC,
                 new ValvePositionInfo(5, "ValvePos_LC", "LC"));

            // Replaces the designer's fixed English texts with localized resource strings.
            this.probeLabel.Text = Resources.GetString("Fluidics_ProbeLabel");
            this.syringeLabel.Text = Resources.GetString("Fluidics_SyringeLabel");
            this.columnLabel.Text = Resources.GetString("Fluidics_ColumnLabel");
            this.lcLabel.Text = Resources.GetString("Fluidics_LCLabel");
            this.wasteLabel.Text = Resources.GetString("Fluidics_WasteLabel");
            this.reservoirALabel.Text = Resources.GetString("Fluidics_ReservoirA");
            this.reservoirBLabel.Text = Resources.GetString("Fluidics_ReservoirB");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, not during
            // finalization.
            if ( disposing )
            {
                // components owns the two image lists and the tooltip created in
                // InitializeComponent.
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            // Lets the base control dispose its child controls and handle.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FluidicsControl));
            this.fluidicsPictureBox = new System.Windows.Forms.PictureBox();
            this.valvePictureBox = new System.Windows.Forms.PictureBox();
            this.valveImageList = new System.Windows.Forms.ImageList(this.components);
            this.probeLabel = new ElveZa.ConsoleLabel();
            this.lcLabel = new ElveZa.ConsoleLabel();
            this.wasteLabel = new ElveZa.ConsoleLabel();
            this.syringeLabel = new ElveZa.ConsoleLabel();
            this.reservoirALabel = new ElveZa.ConsoleLabel();
            this.reservoirBLabel = new ElveZa.ConsoleLabel();
            this.selectedReservoirLabel = new ElveZa.ConsoleLabel();
            this.solenoidBLabel = new ElveZa.ConsoleLabel();
            this.solenoidALabel = new ElveZa.ConsoleLabel();
            this.syringeFlowRateLabel = new ElveZa.ConsoleLabel();
            this.columnLabel = new ElveZa.ConsoleLabel();
            this.valvePositionLabel = new ElveZa.ConsoleLabel();
            this.statusLabel = new ElveZa.ConsoleLabel();
            this.startStopInfusionButton = new ElveZa.ConsoleButton();
            this.purgeButton = new ElveZa.ConsoleButton();
            this.resetButton = new ElveZa.ConsoleButton();
            this.refillButton = new ElveZa.ConsoleButton();
            this.syringePictureBox = new System.Windows.Forms.PictureBox();
            this.syringeImageList = new System.Windows.Forms.ImageList(this.components);
            this.emptyLabel = new ElveZa.ConsoleLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.fluidicsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valvePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirALabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirBLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedReservoirLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solenoidBLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solenoidALabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeFlowRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valvePositionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopInfusionButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refillButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // fluidicsPictureBox
            // 
            this.fluidicsPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fluidicsPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("fluidicsPictureBox.Image")));
            this.fluidicsPictureBox.Location = new System.Drawing.Point(0, 0);
            this.fluidicsPictureBox.Name = "fluidicsPictureBox";
            this.fluidicsPictureBox.Size = new System.Drawing.Size(505, 339);
            this.fluidicsPictureBox.TabIndex = 0;
            this.fluidicsPictureBox.TabStop = false;
            // 
            // valvePictureBox
            // 
            this.valvePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("valvePictureBox.Image")));
            this.valvePictureBox.Location = new System.Drawing.Point(13, 140);
            this.valvePictureBox.Name = "valvePictureBox";
            this.valvePictureBox.Size = new System.Drawing.Size(130, 80);
            this.valvePictureBox.TabIndex = 1;
            this.valvePictureBox.TabStop = false;
            // 
            // valveImageList
            // 
            this.valveImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("valveImageList.ImageStream")));
            MSImages.AddBlanks(this.valveImageList, 6);  // its images are absent: blank placeholders
            this.valveImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.valveImageList.Images.SetKeyName(0, "");
            this.valveImageList.Images.SetKeyName(1, "");
            this.valveImageList.Images.SetKeyName(2, "");
            this.valveImageList.Images.SetKeyName(3, "");
            this.valveImageList.Images.SetKeyName(4, "");
            this.valveImageList.Images.SetKeyName(5, "");
            // 
            // probeLabel
            // 
            this.probeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.probeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.probeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Reflections;
            this.probeLabel.DecimalPlaces = -1;
            this.probeLabel.Exclusive = false;
            this.probeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.probeLabel.ForeColor = System.Drawing.Color.Navy;
            this.probeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.probeLabel.Location = new System.Drawing.Point(167, 43);
            this.probeLabel.Name = "probeLabel";
            this.probeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.probeLabel.Offline = false;
            this.probeLabel.Size = new System.Drawing.Size(148, 16);
            this.probeLabel.TabIndex = 193;
            this.probeLabel.Text = "Probe";
            this.probeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.probeLabel.WordWrap = false;
            // 
            // lcLabel
            // 
            this.lcLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.lcLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.lcLabel.ConsoleFontStyle = ElveZa.FontStyleType.Reflections;
            this.lcLabel.DecimalPlaces = -1;
            this.lcLabel.Exclusive = false;
            this.lcLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lcLabel.ForeColor = System.Drawing.Color.Navy;
            this.lcLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lcLabel.Location = new System.Drawing.Point(14, 314);
            this.lcLabel.Name = "lcLabel";
            this.lcLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.lcLabel.Offline = false;
            this.lcLabel.Size = new System.Drawing.Size(22, 16);
            this.lcLabel.TabIndex = 194;
            this.lcLabel.Text = "LC";
            this.lcLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lcLabel.WordWrap = false;
            // 
            // wasteLabel
            // 
            this.wasteLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.wasteLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.wasteLabel.ConsoleFontStyle = ElveZa.FontStyleType.Reflections;
            this.wasteLabel.DecimalPlaces = -1;
            this.wasteLabel.Exclusive = false;
            this.wasteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.wasteLabel.ForeColor = System.Drawing.Color.Navy;
            this.wasteLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.wasteLabel.Location = new System.Drawing.Point(95, 313);
            this.wasteLabel.Name = "wasteLabel";
            this.wasteLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.wasteLabel.Offline = false;
            this.wasteLabel.Size = new System.Drawing.Size(46, 16);
            this.wasteLabel.TabIndex = 195;
            this.wasteLabel.Text = "Waste";
            this.wasteLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.wasteLabel.WordWrap = false;
            // 
            // syringeLabel
            // 
            this.syringeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.syringeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.syringeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Reflections;
            this.syringeLabel.DecimalPlaces = -1;
            this.syringeLabel.Exclusive = false;
            this.syringeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.syringeLabel.ForeColor = System.Drawing.Color.Navy;
            this.syringeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.syringeLabel.Location = new System.Drawing.Point(145, 207);
            this.syringeLabel.Name = "syringeLabel";
            this.syringeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.syringeLabel.Offline = false;
            this.syringeLabel.Size = new System.Drawing.Size(56, 16);
            this.syringeLabel.TabIndex = 196;
            this.syringeLabel.Text = "Syringe";
            this.syringeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.syringeLabel.WordWrap = false;
            // 
            // reservoirALabel
            // 
            this.reservoirALabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.reservoirALabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.reservoirALabel.ConsoleFontStyle = ElveZa.FontStyleType.Reflections;
            this.reservoirALabel.DecimalPlaces = -1;
            this.reservoirALabel.Exclusive = false;
            this.reservoirALabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.reservoirALabel.ForeColor = System.Drawing.Color.Navy;
            this.reservoirALabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.reservoirALabel.Location = new System.Drawing.Point(377, 314);
            this.reservoirALabel.Name = "reservoirALabel";
            this.reservoirALabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.reservoirALabel.Offline = false;
            this.reservoirALabel.Size = new System.Drawing.Size(46, 16);
            this.reservoirALabel.TabIndex = 197;
            this.reservoirALabel.Text = "A";
            this.reservoirALabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.reservoirALabel.WordWrap = false;
            // 
            // reservoirBLabel
            // 
            this.reservoirBLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.reservoirBLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.reservoirBLabel.ConsoleFontStyle = ElveZa.FontStyleType.Reflections;
            this.reservoirBLabel.DecimalPlaces = -1;
            this.reservoirBLabel.Exclusive = false;
            this.reservoirBLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.reservoirBLabel.ForeColor = System.Drawing.Color.Navy;
            this.reservoirBLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.reservoirBLabel.Location = new System.Drawing.Point(448, 314);
            this.reservoirBLabel.Name = "reservoirBLabel";
            this.reservoirBLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.reservoirBLabel.Offline = false;
            this.reservoirBLabel.Size = new System.Drawing.Size(46, 16);
            this.reservoirBLabel.TabIndex = 198;
            this.reservoirBLabel.Text = "B";
            this.reservoirBLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.reservoirBLabel.WordWrap = false;
            // 
            // selectedReservoirLabel
            // 
            this.selectedReservoirLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.selectedReservoirLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.selectedReservoirLabel.ConsoleFontStyle = ElveZa.FontStyleType.UnderLineReflections;
            this.selectedReservoirLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.selectedReservoirLabel.DecimalPlaces = -1;
            this.selectedReservoirLabel.Exclusive = false;
            this.selectedReservoirLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline));
            this.selectedReservoirLabel.ForeColor = System.Drawing.Color.Blue;
            this.selectedReservoirLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.selectedReservoirLabel.Location = new System.Drawing.Point(362, 175);
            this.selectedReservoirLabel.Name = "selectedReservoirLabel";
            this.selectedReservoirLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.selectedReservoirLabel.Offline = false;
            this.selectedReservoirLabel.Size = new System.Drawing.Size(106, 16);
            this.selectedReservoirLabel.TabIndex = 199;
            this.selectedReservoirLabel.Text = "A";
            this.selectedReservoirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selectedReservoirLabel.WordWrap = false;
            // 
            // solenoidBLabel
            // 
            this.solenoidBLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.solenoidBLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.RoundedStyle;
            this.solenoidBLabel.ConsoleFontStyle = ElveZa.FontStyleType.EmbossReflections;
            this.solenoidBLabel.DecimalPlaces = -1;
            this.solenoidBLabel.Exclusive = false;
            this.solenoidBLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.solenoidBLabel.ForeColor = System.Drawing.Color.Navy;
            this.solenoidBLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.solenoidBLabel.Location = new System.Drawing.Point(340, 153);
            this.solenoidBLabel.Name = "solenoidBLabel";
            this.solenoidBLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.solenoidBLabel.Offline = false;
            this.solenoidBLabel.Size = new System.Drawing.Size(23, 15);
            this.solenoidBLabel.TabIndex = 200;
            this.solenoidBLabel.Text = "Off";
            this.solenoidBLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.solenoidBLabel.WordWrap = false;
            // 
            // solenoidALabel
            // 
            this.solenoidALabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.solenoidALabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.RoundedStyle;
            this.solenoidALabel.ConsoleFontStyle = ElveZa.FontStyleType.EmbossReflections;
            this.solenoidALabel.DecimalPlaces = -1;
            this.solenoidALabel.Exclusive = false;
            this.solenoidALabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.solenoidALabel.ForeColor = System.Drawing.Color.Navy;
            this.solenoidALabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.solenoidALabel.Location = new System.Drawing.Point(340, 197);
            this.solenoidALabel.Name = "solenoidALabel";
            this.solenoidALabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.solenoidALabel.Offline = false;
            this.solenoidALabel.Size = new System.Drawing.Size(23, 15);
            this.solenoidALabel.TabIndex = 201;
            this.solenoidALabel.Text = "Off";
            this.solenoidALabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.solenoidALabel.WordWrap = false;
            // 
            // syringeFlowRateLabel
            // 
            this.syringeFlowRateLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.syringeFlowRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.syringeFlowRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.UnderLineReflections;
            this.syringeFlowRateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.syringeFlowRateLabel.DecimalPlaces = 0;
            this.syringeFlowRateLabel.Exclusive = false;
            this.syringeFlowRateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline));
            this.syringeFlowRateLabel.ForeColor = System.Drawing.Color.Blue;
            this.syringeFlowRateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.syringeFlowRateLabel.Location = new System.Drawing.Point(159, 160);
            this.syringeFlowRateLabel.Name = "syringeFlowRateLabel";
            this.syringeFlowRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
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
            this.columnLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.columnLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.columnLabel.ConsoleFontStyle = ElveZa.FontStyleType.Reflections;
            this.columnLabel.DecimalPlaces = -1;
            this.columnLabel.Exclusive = false;
            this.columnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.columnLabel.ForeColor = System.Drawing.Color.Navy;
            this.columnLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.columnLabel.Location = new System.Drawing.Point(30, 229);
            this.columnLabel.Name = "columnLabel";
            this.columnLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.columnLabel.Offline = false;
            this.columnLabel.Size = new System.Drawing.Size(64, 22);
            this.columnLabel.TabIndex = 203;
            this.columnLabel.Text = "Column";
            this.columnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.columnLabel.WordWrap = false;
            // 
            // valvePositionLabel
            // 
            this.valvePositionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.valvePositionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.valvePositionLabel.ConsoleFontStyle = ElveZa.FontStyleType.UnderLineReflections;
            this.valvePositionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.valvePositionLabel.DecimalPlaces = 0;
            this.valvePositionLabel.Exclusive = false;
            this.valvePositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline));
            this.valvePositionLabel.ForeColor = System.Drawing.Color.Blue;
            this.valvePositionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.valvePositionLabel.Location = new System.Drawing.Point(7, 113);
            this.valvePositionLabel.Name = "valvePositionLabel";
            this.valvePositionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.valvePositionLabel.Offline = false;
            this.valvePositionLabel.Size = new System.Drawing.Size(87, 40);
            this.valvePositionLabel.TabIndex = 204;
            this.valvePositionLabel.Text = "Infusion";
            this.valvePositionLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.valvePositionLabel.WordWrap = false;
            this.valvePositionLabel.Click += new System.EventHandler(this.valvePositionLabel_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.statusLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.statusLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutlineLegacyEmbossReflections;
            this.statusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.statusLabel.DecimalPlaces = 0;
            this.statusLabel.Exclusive = false;
            this.statusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.statusLabel.Location = new System.Drawing.Point(142, 144);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.statusLabel.Offline = false;
            this.statusLabel.Size = new System.Drawing.Size(140, 16);
            this.statusLabel.TabIndex = 205;
            this.statusLabel.Text = "Idle";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.statusLabel.WordWrap = false;
            // 
            // startStopInfusionButton
            // 
            this.startStopInfusionButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.startStopInfusionButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.InvertedRoundedStyle;
            this.startStopInfusionButton.ConsoleFontStyle = ElveZa.FontStyleType.OutlineLegacyEmbossReflections;
            this.startStopInfusionButton.Exclusive = false;
            this.startStopInfusionButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.startStopInfusionButton.ForeColor = System.Drawing.Color.Navy;
            this.startStopInfusionButton.HasError = false;
            this.startStopInfusionButton.Image = ((System.Drawing.Image)(resources.GetObject("startStopInfusionButton.Image")));
            this.startStopInfusionButton.Location = new System.Drawing.Point(234, 223);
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
            this.purgeButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.purgeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.InvertedRoundedStyle;
            this.purgeButton.ConsoleFontStyle = ElveZa.FontStyleType.OutlineLegacyEmbossReflections;
            this.purgeButton.Exclusive = false;
            this.purgeButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.purgeButton.ForeColor = System.Drawing.Color.Navy;
            this.purgeButton.HasError = false;
            this.purgeButton.Image = ((System.Drawing.Image)(resources.GetObject("purgeButton.Image")));
            this.purgeButton.Location = new System.Drawing.Point(302, 223);
            this.purgeButton.Name = "purgeButton";
            this.purgeButton.Offline = false;
            this.purgeButton.Size = new System.Drawing.Size(28, 28);
            this.purgeButton.TabIndex = 208;
            this.purgeButton.ToolTip = "";
            this.purgeButton.UseVisualStyleBackColor = false;
            // 
            // resetButton
            // 
            this.resetButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.resetButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.InvertedRoundedStyle;
            this.resetButton.ConsoleFontStyle = ElveZa.FontStyleType.OutlineLegacyEmbossReflections;
            this.resetButton.Exclusive = false;
            this.resetButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.resetButton.ForeColor = System.Drawing.Color.Navy;
            this.resetButton.HasError = false;
            this.resetButton.Location = new System.Drawing.Point(183, 113);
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
            this.refillButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.refillButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.InvertedRoundedStyle;
            this.refillButton.ConsoleFontStyle = ElveZa.FontStyleType.OutlineLegacyEmbossReflections;
            this.refillButton.Exclusive = false;
            this.refillButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.refillButton.ForeColor = System.Drawing.Color.Navy;
            this.refillButton.HasError = false;
            this.refillButton.Image = ((System.Drawing.Image)(resources.GetObject("refillButton.Image")));
            this.refillButton.Location = new System.Drawing.Point(268, 223);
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
            this.syringePictureBox.Location = new System.Drawing.Point(199, 177);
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
            this.emptyLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.emptyLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleStyle;
            this.emptyLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutlineLegacyEmbossReflections;
            this.emptyLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.emptyLabel.DecimalPlaces = 0;
            this.emptyLabel.Exclusive = false;
            this.emptyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.emptyLabel.ForeColor = System.Drawing.Color.Navy;
            this.emptyLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.emptyLabel.Location = new System.Drawing.Point(115, 219);
            this.emptyLabel.Name = "emptyLabel";
            this.emptyLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.INTEGER;
            this.emptyLabel.Offline = false;
            this.emptyLabel.Size = new System.Drawing.Size(87, 22);
            this.emptyLabel.TabIndex = 212;
            this.emptyLabel.Text = "Empty";
            this.emptyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.emptyLabel.WordWrap = false;
            // 
            // FluidicsControl
            // 
            this.Controls.Add(this.syringeLabel);
            this.Controls.Add(this.emptyLabel);
            this.Controls.Add(this.syringePictureBox);
            this.Controls.Add(this.refillButton);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.purgeButton);
            this.Controls.Add(this.startStopInfusionButton);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.valvePositionLabel);
            this.Controls.Add(this.columnLabel);
            this.Controls.Add(this.syringeFlowRateLabel);
            this.Controls.Add(this.solenoidALabel);
            this.Controls.Add(this.solenoidBLabel);
            this.Controls.Add(this.selectedReservoirLabel);
            this.Controls.Add(this.reservoirBLabel);
            this.Controls.Add(this.reservoirALabel);
            this.Controls.Add(this.wasteLabel);
            this.Controls.Add(this.lcLabel);
            this.Controls.Add(this.probeLabel);
            this.Controls.Add(this.valvePictureBox);
            this.Controls.Add(this.fluidicsPictureBox);
            this.Name = "FluidicsControl";
            this.Size = new System.Drawing.Size(505, 339);
            ((System.ComponentModel.ISupportInitialize)(this.fluidicsPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valvePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirALabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservoirBLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedReservoirLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solenoidBLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solenoidALabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeFlowRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valvePositionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopInfusionButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refillButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyLabel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Setter for the MS remote client interface property.
        /// </summary>
        public IRemoteMS RemoteInterface
        {
            // Write-only; it can be left null, in which case the click handlers send nothing.
            set
            {
                this.iRemoteMS = value;
            }
        }

        /// <summary>
        /// Flag for if the module is locked during an acquring control experiment.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                // Read by SetStatus when it computes whether editing is allowed.
                return this.isLocked;
            }
            set
            {
                // Changing the lock does not refresh the buttons by itself; the new value takes
                // effect on the next SetStatus call.
                this.isLocked = value;
            }
        }

        /// <summary>
        /// Set the valve position image in the Fluidics Controls.
        /// </summary>
        public void SetValvePosition(int valvePosition)
        {
            // For example, the Waste value finds the entry with image index 2, so image 2 is shown
            // and the label reads the localized Waste name.
            if (this.lookup.ContainsKey(valvePosition))
            {
                ValvePositionInfo info = (ValvePositionInfo)this.lookup[valvePosition];
                this.valvePictureBox.Visible = true;
                this.valvePictureBox.Image = this.valveImageList.Images[info.ImageIndex];
                this.valvePositionLabel.Text = info.Name;
                this.valvePositionIndex = valvePosition;
            }
            else
            {
                // An unknown position hides the valve picture instead of showing a stale image,
                // but valvePositionIndex keeps its old value.
                this.valvePictureBox.Visible = false;
                this.valvePositionLabel.Text = Resources.GetString("ValvePos_Unknown");
            }
        }

        /// <summary>
        /// Set the syringe position
        /// </summary>
        public void SetSyringePosition(Double percentRemaining)
        {
            // Convert.ToInt32(double) rounds to the nearest integer with halves going to even, so
            // 42.6 becomes 43; NaN or huge values throw OverflowException.
            this.currentSyringePercentRemaining = Convert.ToInt32(percentRemaining);
            if ( currentSyringePercentRemaining >= 0 &&
                currentSyringePercentRemaining <= 100 )
            {
                // The division is integer division, so 43 / 5 gives 8, the image keyed
                // FluidicsSyringe40; 100 gives 20, the last of the 21 images. Values outside
                // 0..100 keep the previous image.
                Int32 index = Convert.ToInt32(currentSyringePercentRemaining / 5);
                this.syringePictureBox.Image = this.syringeImageList.Images[index];
            }
            // The tooltip is updated even when the value was outside the range and the image was
            // left unchanged.
            string tip = String.Format(Resources.GetString("Fluidics_SyringeToolTip"), currentSyringePercentRemaining);
            toolTip.SetToolTip(this.syringePictureBox, tip);

            this.emptyLabel.Text = Resources.GetString("Fluidics_SyringeEmpty");
            // Visibility tests the unrounded argument, so only an exact 0 shows the label, while
            // 0.3 still stores 0 percent.
            this.emptyLabel.Visible = percentRemaining == 0;
        }

        /// <summary>
        /// Set the time remaining for the syringe
        /// </summary>
        public void SetTimeRemaining(Double timeRemaining)
        {
            // For example, 150 is stored as 2.5 and later printed as 2.50.
            this.currentSyringeTimeRemaining = timeRemaining / 60;
        }

        /// <summary>
        /// Determine the text of the label.
        /// </summary>
        public void SetSolenoidAStatus(string solenoidAStatus)
        {
            // The comparison is exact and case-sensitive; "on", null or any other text shows the
            // Off string.
            if (solenoidAStatus == "On")
            {
                this.solenoidALabel.Text = Resources.GetString("Fluidics_SolenoidOn");
            }
            else
            {
                this.solenoidALabel.Text = Resources.GetString("Fluidics_SolenoidOff");
            }
        }

        /// <summary>
        /// Determine the text of the label.
        /// </summary>
        public void SetSolenoidBStatus(string solenoidBStatus)
        {
            // Same exact, case-sensitive "On" test as for solenoid A.
            if (solenoidBStatus == "On")
            {
                this.solenoidBLabel.Text = Resources.GetString("Fluidics_SolenoidOn");
            }
            else
            {
                this.solenoidBLabel.Text = Resources.GetString("Fluidics_SolenoidOff");
            }
        }

        /// <summary>
        /// Update the syringe flow rate
        /// </summary>
        public void SetFlowRate(string flowRate)
        {
            // Convert.ToInt32(string) throws FormatException for text such as "2.5", and null
            // gives 0; the label shows the raw string, not the parsed value.
            this.currentFlowRate = Convert.ToInt32(flowRate);
            this.syringeFlowRateLabel.Text = flowRate + " " + Resources.GetString("Fluidics_FlowUnits");
        }

        /// <summary>
        /// Update the syringe flow rate, volume left, and syringe percent remaining
        /// </summary>
        public void SetFlowRate(string flowRate, string volumeLeft, string syringePercentRemaining)
        {
            // Same integer parse as the single-argument overload; this overload does not update
            // currentVolumeLeft or the syringe percentage.
            currentFlowRate = Convert.ToInt32(flowRate);
            Double lValueL = Math.Floor(Convert.ToDouble(syringePercentRemaining) / 100.0 * Convert.ToDouble(volumeLeft));
            // The middle of this text is a fixed English literal, unlike the unit string, which
            // comes from resources.
            syringeFlowRateLabel.Text = lValueL + " µl remaining at " + currentFlowRate + " " + Resources.GetString("Fluidics_FlowUnits");
        }

        /// <summary>
        /// Parses through double first so decimal text is accepted; the result rounds to nearest
        /// with halves to even, so "12.5" becomes 12.
        /// </summary>
        public void SetVolumeLeft(string volumeLeft)
        {
            // Stores the rounded volume on the control; nothing else is updated here.
            currentVolumeLeft = Convert.ToInt32(Convert.ToDouble(volumeLeft));
        }

        /// <summary>
        /// Set the status text.
        /// </summary>
        public void SetStatusText(string status)
        {
            // SetStatus overwrites this text on its next call.
            this.statusLabel.Text = status;
        }

        /// <summary>
        /// Update the fluidics status and the view of the fluidics control
        /// </summary>
        public void SetStatus(int status)
        {
            // The resource key is built from the number, so status 3 reads "FluidicsStatus3"; each
            // status value needs a matching resource string.
            string statusKey = "FluidicsStatus" + status.ToString();
            this.statusLabel.Text = Resources.GetString(statusKey);
            // Hidden first so that states which do not mention the reset button leave it hidden.
            this.resetButton.Visible = false;
            // Computed once per call, so later changes to isAcquiring or IsLocked wait for the
            // next SetStatus.
            bool editAvailable = !this.isAcquiring && !this.IsLocked;

            // Each case sets every MSGlobals availability and activity flag, so flags never carry
            // over from the previous status.
            switch (status)
            {
                // These three states share one fallback: every action is disabled and only Reset
                // is offered.
                case (int)MSGlobals.FluidicsStatus.Error:
                case (int)MSGlobals.FluidicsStatus.ResetNeeded:
                case (int)MSGlobals.FluidicsStatus.InvalidIntegratedSyringe:
                    EnableAllFluidicsControls(false);
                    // All three buttons show their start image and tooltip, even though they are
                    // disabled below.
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
                case (int)MSGlobals.FluidicsStatus.PrimeTubing:
                    // Appends to the text just set from resources; because that text is reset
                    // first, repeated calls do not pile up suffixes.
                    this.AppendTimeRemainingToStatusText();
                    EnableAllFluidicsControls(editAvailable);
                    SetFluidicsButtons(true, true, true);
                    this.resetButton.Visible = false;
                    this.resetButton.Enabled = false;
                    // Infusion can start only if the rounded syringe level is above 0.
                    this.startStopInfusionButton.Enabled = editAvailable && SyringeNotEmpty();
                    // Refill is offered only while the rounded level is below 100; the shared flag
                    // below uses the same test.
                    this.refillButton.Enabled = editAvailable && IsRefillRequired();
                    this.purgeButton.Enabled = editAvailable;
                    MSGlobals.refillAvailable = (editAvailable && IsRefillRequired());
                    MSGlobals.purgeAvailable = editAvailable;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = editAvailable;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                case (int)MSGlobals.FluidicsStatus.WashDown:
                    EnableAllFluidicsControls(false);
                    // False for purge: the purge button shows its stop image, matching isPurging
                    // being set below.
                    SetFluidicsButtons(true, false, true);
                    this.resetButton.Visible = false;
                    this.resetButton.Enabled = false;
                    this.startStopInfusionButton.Enabled = false;
                    this.refillButton.Enabled = false;
                    // Stopping a running purge is still allowed when editing is available.
                    this.purgeButton.Enabled = editAvailable;
                    MSGlobals.refillAvailable = false;
                    MSGlobals.purgeAvailable = editAvailable;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = false;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = true;
                    MSGlobals.isWashing = false;
                    break;
                case (int)MSGlobals.FluidicsStatus.Ready:
                    this.AppendTimeRemainingToStatusText();
                    EnableAllFluidicsControls(editAvailable);
                    // False for infusion: the start/stop button shows the stop image, so the next
                    // click requests a stop.
                    SetFluidicsButtons(false, true, true);
                    this.resetButton.Visible = false;
                    this.resetButton.Enabled = false;
                    this.startStopInfusionButton.Enabled = editAvailable && SyringeNotEmpty();
                    this.refillButton.Enabled = editAvailable && IsRefillRequired();
                    this.purgeButton.Enabled = editAvailable;
                    MSGlobals.refillAvailable = (editAvailable && IsRefillRequired());
                    MSGlobals.purgeAvailable = editAvailable;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = editAvailable;
                    MSGlobals.isRefilling = false;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                case (int)MSGlobals.FluidicsStatus.WashDownComplete:
                    EnableAllFluidicsControls(false);
                    // A finished wash leaves every button disabled with start images until a later
                    // status arrives.
                    SetFluidicsButtons(true, true, true);
                    this.resetButton.Visible = false;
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
                case (int)MSGlobals.FluidicsStatus.Refill:
                    EnableAllFluidicsControls(editAvailable);
                    // False for refill: the refill button shows its stop image while isRefilling
                    // is set below.
                    SetFluidicsButtons(true, true, false);
                    this.resetButton.Visible = false;
                    this.resetButton.Enabled = false;
                    this.startStopInfusionButton.Enabled = editAvailable && SyringeNotEmpty();
                    this.refillButton.Enabled = editAvailable && IsRefillRequired();
                    this.purgeButton.Enabled = editAvailable;
                    MSGlobals.refillAvailable = (editAvailable && IsRefillRequired());
                    MSGlobals.purgeAvailable = editAvailable;
                    MSGlobals.washAvailable = false;
                    MSGlobals.changeReservoirAvailable = editAvailable;
                    MSGlobals.isRefilling = true;
                    MSGlobals.isPurging = false;
                    MSGlobals.isWashing = false;
                    break;
                // Unlisted status values do not call SetFluidicsButtons, so the button images and
                // tooltips stay as the previous status left them.
                default:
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

        /// <summary>
        /// Handles enabling and disabling of the Fluidics controls
        /// Based on current status and whether we are locked by someone else
        /// </summary>
        /// <param name="enable">Enable/Disable the controls</param>
        private void EnableAllFluidicsControls(bool enable)
        {
            // Update the font style and exclusive properties based on status
            if (enable)
            {
                // Update the font style of the controls
                this.valvePositionLabel.ConsoleFontStyle = ElveZa.FontStyleType.UnderLineReflections;
                // Enabled labels get the underlined link-like style that invites a click.
                this.syringeFlowRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.UnderLineReflections;
                this.selectedReservoirLabel.ConsoleFontStyle = ElveZa.FontStyleType.UnderLineReflections;
            }
            else
            {
                // Update the font style of the controls
                this.valvePositionLabel.ConsoleFontStyle = ElveZa.FontStyleType.UnderLineExclusive;
                // Disabled labels switch to the exclusive underline style.
                this.syringeFlowRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.UnderLineExclusive;
                this.selectedReservoirLabel.ConsoleFontStyle = ElveZa.FontStyleType.UnderLineExclusive;
            }
            // Only style and Exclusive change here; the labels' Enabled property is left
            // untouched.
            this.valvePositionLabel.Exclusive = !enable;
            this.syringeFlowRateLabel.Exclusive = !enable;
            this.selectedReservoirLabel.Exclusive = !enable;
        }

        /// <summary>
        /// Set the isAcquiring flag.
        /// </summary>
        public void SetIsAcquiring(bool isAcquiring)
        {
            // Takes effect on the next SetStatus call, which is when editAvailable is recomputed.
            this.isAcquiring = isAcquiring;
        }

        /// <summary>
        /// Check the fluidics syringe to see if it has liquid or not.
        /// </summary>
        private bool SyringeNotEmpty()
        {
            // Uses the rounded percentage, so 0.4 counts as empty.
            return currentSyringePercentRemaining > 0;
        }

        /// <summary>
        /// Determine if the syringe can be refilled based on its remaining amount of liquid.
        /// </summary>
        public bool IsRefillRequired()
        {
            // Also rounded: 99.6 becomes 100, so no refill is reported as needed.
            return currentSyringePercentRemaining < 100;
        }

        /// <summary>
        /// Set the images of the Infusion Start/Stop, Purge, Refill buttons
        /// in the fluidicsControl based on the params.
        /// </summary>
        private void SetFluidicsButtons(bool startInfusion, bool startPurge, bool startRefill)
        {
            // Button images come from GIFs embedded in this control's assembly; each flag chooses
            // the start image and tooltip when true, the stop ones when false.
            System.Reflection.Assembly myAssembly = this.GetType().Assembly;
            System.IO.Stream myStream = null;

            // Set the Infusion start.stop button
            if ( startInfusion )
            {
                // The resource names must match the embedded names exactly; a missing one gives a
                // null stream and the Bitmap constructor throws.
                myStream = myAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsFlowStart.gif");
                this.startStopInfusionButton.Image = new Bitmap(myStream);
                this.toolTip.SetToolTip(this.startStopInfusionButton, Resources.GetString("Fluidics_StartInfusion"));
            }
            else
            {
                myStream = myAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsFlowStop.gif");
                this.startStopInfusionButton.Image = new Bitmap(myStream);
                this.toolTip.SetToolTip(this.startStopInfusionButton, Resources.GetString("Fluidics_StopInfusion"));
            }

            // Set the Purge start/stop
            if ( startPurge )
            {
                // A new Bitmap is created on every call, not cached.
                myStream = myAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsPurgeStart.gif");
                this.purgeButton.Image = new Bitmap(myStream);
                this.toolTip.SetToolTip(this.purgeButton, Resources.GetString("Fluidics_Purge"));
            }
            else
            {
                myStream = myAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsPurgeStop.gif");
                this.purgeButton.Image = new Bitmap(myStream);
                this.toolTip.SetToolTip(this.purgeButton, Resources.GetString("Fluidics_StopPurge"));
            }

            // Set the refill start/stop
            if ( startRefill )
            {
                // Refill follows the same start/stop pattern as the other two buttons.
                myStream = myAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsRefillStart.gif");
                this.refillButton.Image = new Bitmap(myStream);
                this.toolTip.SetToolTip(this.refillButton, Resources.GetString("Fluidics_Refill"));
            }
            else
            {
                myStream = myAssembly.GetManifestResourceStream("ElveZa.Images.FluidicsRefillStop.gif");
                this.refillButton.Image = new Bitmap(myStream);
                this.toolTip.SetToolTip(this.refillButton, Resources.GetString("Fluidics_StopRefill"));
            }
        }

        /// <summary>
        /// Add the time remaining amount to the status label.
        /// </summary>
        private void AppendTimeRemainingToStatusText()
        {
            // "{0:0.00}" always prints two decimals using the current culture's separator, so 2.5
            // shows as "2.50".
            this.statusLabel.Text = this.statusLabel.Text + " - " +
                String.Format("{0:0.00}", currentSyringeTimeRemaining) + " " +
                Resources.GetString("Fluidics_TimeRemainingUnits");
        }

        /// <summary>
        /// Set the selected reservoir.
        /// </summary>
        public void SetSelectedReservoir(string selectedReservoir)
        {
            // Exact, case-sensitive match; any other value, including null, shows the
            // changing-over text.
            if ( selectedReservoir == "A")
            {
                this.selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirA");
            }
            else if ( selectedReservoir == "B" )
            {
                this.selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirB");
            }
            else
            {   // it must be changing over.
                this.selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirChanging");
            }
        }

        #region Click Event Handlers

        /// <summary>
        /// Handler for when someone clicks on the valvePositionLabel.
        /// </summary>
        private void valvePositionLabel_Click(object sender, EventArgs e)
        {
            // SetFluidicsValveForm gets created and shown modally
            SetFluidicsValveForm form = new SetFluidicsValveForm();
            // The dialog works in valve keys, the same integers used by lookup and
            // SetValvePosition.
            form.CurrentFlowState = valvePositionIndex;
            // The dialog is shown even when no remote interface is set; the result is then
            // discarded.
            if ( form.ShowDialog() == DialogResult.OK && iRemoteMS != null )
            {
                // Get the real name from the Hashtable and send it across Remoting
                if ( lookup.ContainsKey(form.CurrentFlowState) )
                {
                    // The fixed RealName, such as "Waste", is sent instead of the localized
                    // display name.
                    ValvePositionInfo info = (ValvePositionInfo)lookup[form.CurrentFlowState];
                    // The label is not updated here; it changes when the instrument reports the
                    // new position through SetValvePosition.
                    iRemoteMS.FluidicsFlowStateChange( info.RealName );
                }
            }
        }

        /// <summary>
        /// Click handler for syringeFlowRateLabel.
        /// This launches the SetFluidicsFlowRateForm.
        /// </summary>
        private void syringeFlowRateLabel_Click(object sender, EventArgs e)
        {
            // The dialog starts from the last parsed rate.
            SetFluidicsFlowRateForm form = new SetFluidicsFlowRateForm();
            form.FlowRate = this.currentFlowRate;
            // Any result other than Cancel counts as acceptance.
            if ( form.ShowDialog() != DialogResult.Cancel && iRemoteMS != null )
            {
                // The integer rate from the dialog is widened to double for the remote call.
                iRemoteMS.FluidicsFlowRateChange(Convert.ToDouble(form.FlowRate));
            }
        }

        /// <summary>
        /// Click handler for start/stop infusion button.
        /// </summary>
        private void startStopInfusionButton_Click(object sender, EventArgs e)
        {
            if ( iRemoteMS != null )
            {
                // One call serves both start and stop; the button's image changes only when a
                // later SetStatus arrives.
                iRemoteMS.FluidicsStartStop();
            }
        }

        /// <summary>
        /// Click handler for resetButton
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            if ( iRemoteMS != null )
            {
                // The reset button is shown only in the error-like states and for unlisted status
                // values.
                iRemoteMS.FluidicsReset();
            }
        }

        /// <summary>
        /// Click handler for lockOverrideButton
        /// </summary>
        public void lockOverrideButton_Click(object sender, EventArgs e)
        {
            // Copies the lock state from before the toggle into the shared flag; for example,
            // locked true publishes true and then unlocks. The buttons follow on the next
            // SetStatus call.
            MSGlobals.isAcquringControlOn = IsLocked;
            this.IsLocked = !this.IsLocked;
        }

        #endregion
        #region Constant Definitions

        /// <summary>
        /// Exclusive upper bound for ValvePositionInfo.ImageIndex; it equals the number of lookup
        /// entries and valve images.
        /// </summary>
        private const int numConstants = 6;

        /// <summary>
        /// Describes one valve position: which image shows it, which resource names it on screen,
        /// and which name goes to the remote interface.
        /// </summary>
        private class ValvePositionInfo
        {
            private int imageIndex;
            /// <summary>
            /// Resource key, resolved each time Name is read.
            /// </summary>
            private string resourceName;
            /// <summary>
            /// Name sent through FluidicsFlowStateChange.
            /// </summary>
            private string realName;

            public ValvePositionInfo(int imageIndex, string resourceName, string realName)
            {
                // Goes through the setter so an out-of-range index is clamped.
                this.ImageIndex = imageIndex; // use the Property setter.
                this.resourceName = resourceName;
                this.RealName = realName;
            }

            /// <summary>
            /// Get or setter for ImageIndex.
            /// </summary>
            public int ImageIndex
            {
                get
                {
                    return this.imageIndex;
                }
                set
                {
                    // Indexes outside 0..5 fall back to 0, so 7 would show the image at index 0,
                    // the Infusion slot.
                    if ( value >= 0 && value < FluidicsControl.numConstants )
                    {
                        this.imageIndex = value;
                    }
                    else
                    {
                        this.imageIndex = 0;
                    }
                }
            }

            /// <summary>
            /// Get or setter for RealName.
            /// </summary>
            public string RealName
            {
                get
                {
                    return this.realName;
                }
                set
                {
                    // No validation; null is stored as given.
                    this.realName = value;
                }
            }

            /// <summary>
            /// Property to return the local string that maps to the name.
            /// </summary>
            public string Name
            {
                get
                {
                    // Looked up on every read, so the text follows the current resource strings.
                    return Resources.GetString(resourceName);
                }
            }
        }

        #endregion
    }
}
