/*
 * Shows the live status of a column manager module on a schematic screen: labels, a lamp and power
 * LED pair, and a toolbar. Either constructor builds the controls, stores the parent screen and
 * the remote interface, creates the toolbar and subscribes two handlers to a RealtimeThread. For
 * each update, GetStatusThread fetches a status XML string for InstrumentID, and DisplayStatusData
 * parses it into label text, LED states, channel visibility and toolbar button states. Updates are
 * switched on when the form is activated and off when it is deactivated or disposed; deactivation
 * also gives up interactive control if it is held.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using ElveZa.Remote;
using System.Runtime.InteropServices;

namespace ElveZa
{
	/// <summary>
	/// CMSchematicForm.cs
	/// CMSchematicForm Class displays the LC Schematic Screen with live status monitoring.
	/// </summary>
	[ComVisible(false)]
	public class CMSchematicForm : ConsoleForm
	{	
		
		/// <summary>
		/// Channel A and B energy labels, filled from the ChannelA and ChannelB status nodes; the
		/// channel B labels are shown only in dual wavelength mode.
		/// </summary>
		private ConsoleLabel channelASample;
		private bool initialized = false;
		private ConsoleLabel channelAReference;
		private ConsoleLabel channelBSample;
		private ConsoleLabel channelBReference;
		/// <summary>
		/// Created by both parameterised constructors; Activated, Deactivate and Dispose switch its
		/// EnableUpdates flag.
		/// </summary>
		private RealtimeThread realtimeThread;
		
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Its Name supplies InstrumentID, and GetStatusThread only fetches status while it is
		/// non-null.
		/// </summary>
		private ElveZa.Remote.IRemoteCM iRemoteCM = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private ConsoleLabel label20;
		private ConsoleLabel label1;
		private ConsoleLabel label2;
		private ConsoleLabel label3;
		private ConsoleLabel label4;
		private ConsoleLabel label5;
		private ConsoleLabel label6;
		private ConsoleLabel label7;
		private ConsoleLabel label8;
		/// <summary>
		/// Built by AddToolbar; DisplayStatusData changes its button enablement and images on every
		/// update.
		/// </summary>
		public ConsoleToolBar toolbar = null;
		private ConsoleLabel lampSerialNumber;
		private ConsoleLabel lampHours;
		private ConsoleLabel filterPosition;
		private System.Windows.Forms.PictureBox leakDetectorStateDetail;
		private ConsoleLabel label9;
		private System.Windows.Forms.PictureBox leakDetector;
		/// <summary>
		/// Recomputed on each status update: true only when the instrument is online, not held
		/// exclusively and the lamp is not in an error state.
		/// </summary>
		private bool isLampAvailable = false;
		private ConsoleLabel leakDetectorState;
		private System.Windows.Forms.PictureBox ledPanelDetail;

		/// <summary>
		/// Only one of these two parents is set, depending on which constructor ran;
		/// DisplayStatusData uses cmTopForm when it is non-null and cmTopFormOriginal otherwise.
		/// </summary>
		private ColumnManagerTopForm cmTopForm = null;
		private ColumnManagerTopFormOriginal cmTopFormOriginal = null;
		private ConsoleLabel wavelengthB;
		private ConsoleLabel wavelengthA;
		private ConsoleLabel absorbanceB;
		private ConsoleLabel absorbanceA;
		private ConsoleLabel label10;
		/// <summary>
		/// Both derived from the Lamp node text: on when it equals the localized On string, error
		/// when it matches neither the On nor the Off string.
		/// </summary>
		private bool isLampOn = false;
		private bool isLampError = false;
		private System.Windows.Forms.PictureBox powerSupplyState;
		private ConsolePanel ledPanel;

		private ConsoleLabel lampState;
		/// <summary>
		/// Raw text of the Lamp status node from the latest update.
		/// </summary>
		private string lampStateText = "";
		private ConsoleLabel power;
		private ConsoleStatusLED powerLed;
		private ConsoleStatusLED lampLed;
		/// <summary>
		/// Set from the DataMode node; decides whether the channel B labels are visible.
		/// </summary>
		private bool isDualMode = false;
		/// <summary>
		/// Captured in GetStatusThread and read later in DisplayStatusData, so both halves of an
		/// update see the same interactive state.
		/// </summary>
		private bool _IsInteractive = false;
		/// <summary>
		/// Cache behind InstrumentID, filled from iRemoteCM.Name on first use.
		/// </summary>
		private string instrumentID = "";

		/// <summary>
		/// Constructor required to support the design capabilities of the Visual Studio .NET screen designer
		/// </summary>
		public CMSchematicForm()
		{
			// An exception from building the controls is logged, and the form is still
			// constructed.
			try
			{
				// Required to support the Visual Studio .NET screen designer
				InitializeComponent();
			}
			catch( Exception e )
			{
				TraceLog.WriteException( e );
			}
		}

		/// <summary>
		/// CMSchematicForm constructor.
		/// CMSchematicForm: Passed to constructor used to host dll in tabbed tabTops.
		/// 1. Initialize component
		/// 2. Assign the iRemoteCM object of this form
		/// 3. Add selection to the Show menu
		/// </summary>
		/// <param name="iRemote"> The IRemoteCM interface. </param>
		/// <param name="parent"> The ColumnManagerTopForm interface. </param>
		public CMSchematicForm( ElveZa.Remote.IRemoteCM iRemote, ColumnManagerTopForm parent )
		{
			// Any exception in this constructor is discarded without logging, so later steps such
			// as creating realtimeThread may not have run.
			try
			{
				// Required to support the Visual Studio .NET screen designer
				InitializeComponent();
                
				// Kept so DisplayStatusData can hand the parsed status and the two LEDs to the
				// parent's SetCMLeds.
				cmTopForm = parent;

				iRemoteCM = iRemote;
                
				// Units are assigned after InitializeComponent because the labels only exist once
				// it has run.
				lampHours.Units			   = Resources.GetString("CMSchematic_Hours");
				channelASample.Units      = Resources.GetString("CMSchematic_nanoAmps");
				channelAReference.Units   = Resources.GetString("CMSchematic_nanoAmps");
				absorbanceA.Units = Resources.GetString("CMSchematic_AU");
				wavelengthA.Units = Resources.GetString("CMSchematic_nm");
				channelBSample.Units      = Resources.GetString("CMSchematic_nanoAmps");
				channelBReference.Units   = Resources.GetString("CMSchematic_nanoAmps");
				absorbanceB.Units = Resources.GetString("CMSchematic_AU");
				wavelengthB.Units = Resources.GetString("CMSchematic_nm");

				// Starting value only; DisplayStatusData recomputes Exclusive on every update.
				Exclusive = true;
				parent.AddMenu( this );
				toolbar = AddToolbar(this);

				// The thread calls GetStatusThread to fetch a status object and DisplayStatusData
				// to show it.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread); 
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
			}
			catch ( Exception )
			{	
			}
		}
		
		/// <summary>
		/// CMSchematicForm constructor.
		/// CMSchematicForm: Passed to constructor used to host dll in tabbed tabTops.
		/// 1. Initialize component
		/// 2. Assign the iRemoteCM object of this form
		/// 3. Add selection to the Show menu
		/// </summary>
		/// <param name="iRemote"> The IRemoteCM interface. </param>
		/// <param name="parent"> The ColumnManagerTopFormOriginal interface </param>
		public CMSchematicForm( ElveZa.Remote.IRemoteCM iRemote, ColumnManagerTopFormOriginal parent )
		{
			try
			{
				// Required to support the Visual Studio .NET screen designer
				InitializeComponent();
                
				// Same steps as the other constructor, but the parent is stored in
				// cmTopFormOriginal, which leaves cmTopForm null and selects this parent in
				// DisplayStatusData.
				cmTopFormOriginal = parent;

				iRemoteCM = iRemote;
                
				lampHours.Units			   = Resources.GetString("CMSchematic_Hours");
				channelASample.Units      = Resources.GetString("CMSchematic_nanoAmps");
				channelAReference.Units   = Resources.GetString("CMSchematic_nanoAmps");
				absorbanceA.Units = Resources.GetString("CMSchematic_AU");
				wavelengthA.Units = Resources.GetString("CMSchematic_nm");
				channelBSample.Units      = Resources.GetString("CMSchematic_nanoAmps");
				channelBReference.Units   = Resources.GetString("CMSchematic_nanoAmps");
				absorbanceB.Units = Resources.GetString("CMSchematic_AU");
				wavelengthB.Units = Resources.GetString("CMSchematic_nm");

				Exclusive = true;
				parent.AddMenu( this );
				toolbar = AddToolbar(this);

				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread); 
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
			}
			catch ( Exception )
			{	
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// Stop the Realtime data updates.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Removing a handler with a new delegate instance works because delegate removal
			// matches on target and method, not on the instance.
			try
			{
				// Stop the updates
				realtimeThread.EnableUpdates = false;

				// Remove these event delegates from the thread.
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);

				if( disposing )
				{
					if (components != null) 
						{
							components.Dispose();
						}
				}
				base.Dispose( disposing );
			}
			catch ( Exception )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMSchematicForm));
			this.channelASample = new ConsoleLabel();
			this.channelAReference = new ConsoleLabel();
			this.channelBSample = new ConsoleLabel();
			this.channelBReference = new ConsoleLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label20 = new ConsoleLabel();
			this.label1 = new ConsoleLabel();
			this.label2 = new ConsoleLabel();
			this.label3 = new ConsoleLabel();
			this.label4 = new ConsoleLabel();
			this.label5 = new ConsoleLabel();
			this.label6 = new ConsoleLabel();
			this.label7 = new ConsoleLabel();
			this.label8 = new ConsoleLabel();
			this.lampSerialNumber = new ConsoleLabel();
			this.lampHours = new ConsoleLabel();
			this.filterPosition = new ConsoleLabel();
			this.leakDetectorStateDetail = new System.Windows.Forms.PictureBox();
			this.label9 = new ConsoleLabel();
			this.leakDetector = new System.Windows.Forms.PictureBox();
			this.leakDetectorState = new ConsoleLabel();
			this.ledPanelDetail = new System.Windows.Forms.PictureBox();
			this.wavelengthB = new ConsoleLabel();
			this.wavelengthA = new ConsoleLabel();
			this.absorbanceB = new ConsoleLabel();
			this.absorbanceA = new ConsoleLabel();
			this.label10 = new ConsoleLabel();
			this.powerSupplyState = new System.Windows.Forms.PictureBox();
			this.ledPanel = new ElveZa.ConsolePanel();
			this.lampState = new ConsoleLabel();
			this.power = new ConsoleLabel();
			this.powerLed = new ConsoleStatusLED();
			this.lampLed = new ConsoleStatusLED();
			((System.ComponentModel.ISupportInitialize)(this.channelASample)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelAReference)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelBSample)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelBReference)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampSerialNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetectorStateDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetector)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetectorState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanelDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelengthB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelengthA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.absorbanceB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.absorbanceA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lampState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// channelASample
			// 
			this.channelASample.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.channelASample.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.channelASample.ConsoleFontStyle = ElveZa.FontStyleType.RegularFont;
			this.channelASample.Cursor = System.Windows.Forms.Cursors.Default;
			this.channelASample.DecimalPlaces = -1;
			this.channelASample.Exclusive = false;
			resources.ApplyResources(this.channelASample, "channelASample");
			this.channelASample.ForeColor = System.Drawing.Color.Navy;
			this.channelASample.Name = "channelASample";
			this.channelASample.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.channelASample.Offline = false;
			this.channelASample.WordWrap = false;
			// 
			// channelAReference
			// 
			this.channelAReference.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.channelAReference.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.channelAReference.ConsoleFontStyle = ElveZa.FontStyleType.RegularFont;
			this.channelAReference.Cursor = System.Windows.Forms.Cursors.Default;
			this.channelAReference.DecimalPlaces = -1;
			this.channelAReference.Exclusive = false;
			resources.ApplyResources(this.channelAReference, "channelAReference");
			this.channelAReference.ForeColor = System.Drawing.Color.Navy;
			this.channelAReference.Name = "channelAReference";
			this.channelAReference.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.channelAReference.Offline = false;
			this.channelAReference.WordWrap = false;
			// 
			// channelBSample
			// 
			this.channelBSample.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.channelBSample.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.channelBSample.ConsoleFontStyle = ElveZa.FontStyleType.RegularFont;
			this.channelBSample.DecimalPlaces = -1;
			this.channelBSample.Exclusive = false;
			resources.ApplyResources(this.channelBSample, "channelBSample");
			this.channelBSample.ForeColor = System.Drawing.Color.Navy;
			this.channelBSample.Name = "channelBSample";
			this.channelBSample.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.channelBSample.Offline = false;
			this.channelBSample.WordWrap = false;
			// 
			// channelBReference
			// 
			this.channelBReference.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.channelBReference.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.channelBReference.ConsoleFontStyle = ElveZa.FontStyleType.RegularFont;
			this.channelBReference.Cursor = System.Windows.Forms.Cursors.Default;
			this.channelBReference.DecimalPlaces = -1;
			this.channelBReference.Exclusive = false;
			resources.ApplyResources(this.channelBReference, "channelBReference");
			this.channelBReference.ForeColor = System.Drawing.Color.Navy;
			this.channelBReference.Name = "channelBReference";
			this.channelBReference.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.channelBReference.Offline = false;
			this.channelBReference.WordWrap = false;
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.FromArgb(178, 178, 178);
			this.label20.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackingStyle;
			this.label20.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label20.DecimalPlaces = -1;
			this.label20.Exclusive = false;
			resources.ApplyResources(this.label20, "label20");
			this.label20.ForeColor = System.Drawing.Color.Navy;
			this.label20.Name = "label20";
			this.label20.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label20.Offline = false;
			this.label20.WordWrap = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Name = "label1";
			this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label1.Offline = false;
			this.label1.WordWrap = false;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.label2.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label2.DecimalPlaces = -1;
			this.label2.Exclusive = false;
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Name = "label2";
			this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label2.Offline = false;
			this.label2.WordWrap = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.label3.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label3.DecimalPlaces = -1;
			this.label3.Exclusive = false;
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.Name = "label3";
			this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label3.Offline = false;
			this.label3.WordWrap = false;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.label4.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.label4.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label4.DecimalPlaces = -1;
			this.label4.Exclusive = false;
			resources.ApplyResources(this.label4, "label4");
			this.label4.ForeColor = System.Drawing.Color.Navy;
			this.label4.Name = "label4";
			this.label4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label4.Offline = false;
			this.label4.WordWrap = false;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.label5.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.label5.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label5.DecimalPlaces = -1;
			this.label5.Exclusive = false;
			resources.ApplyResources(this.label5, "label5");
			this.label5.ForeColor = System.Drawing.Color.Navy;
			this.label5.Name = "label5";
			this.label5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label5.Offline = false;
			this.label5.WordWrap = false;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.label6.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.label6.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label6.DecimalPlaces = -1;
			this.label6.Exclusive = false;
			resources.ApplyResources(this.label6, "label6");
			this.label6.ForeColor = System.Drawing.Color.Navy;
			this.label6.Name = "label6";
			this.label6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label6.Offline = false;
			this.label6.WordWrap = false;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.label7.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.label7.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label7.DecimalPlaces = -1;
			this.label7.Exclusive = false;
			resources.ApplyResources(this.label7, "label7");
			this.label7.ForeColor = System.Drawing.Color.Navy;
			this.label7.Name = "label7";
			this.label7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label7.Offline = false;
			this.label7.WordWrap = false;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.label8.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.label8.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label8.DecimalPlaces = -1;
			this.label8.Exclusive = false;
			resources.ApplyResources(this.label8, "label8");
			this.label8.ForeColor = System.Drawing.Color.Navy;
			this.label8.Name = "label8";
			this.label8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label8.Offline = false;
			this.label8.WordWrap = false;
			// 
			// lampSerialNumber
			// 
			this.lampSerialNumber.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.lampSerialNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.lampSerialNumber.ConsoleFontStyle = ElveZa.FontStyleType.RegularFont;
			this.lampSerialNumber.Cursor = System.Windows.Forms.Cursors.Default;
			this.lampSerialNumber.DecimalPlaces = -1;
			this.lampSerialNumber.Exclusive = false;
			resources.ApplyResources(this.lampSerialNumber, "lampSerialNumber");
			this.lampSerialNumber.ForeColor = System.Drawing.Color.Navy;
			this.lampSerialNumber.Name = "lampSerialNumber";
			this.lampSerialNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.lampSerialNumber.Offline = false;
			this.lampSerialNumber.WordWrap = false;
			// 
			// lampHours
			// 
			this.lampHours.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.lampHours.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.lampHours.ConsoleFontStyle = ElveZa.FontStyleType.RegularFont;
			this.lampHours.Cursor = System.Windows.Forms.Cursors.Default;
			this.lampHours.DecimalPlaces = -1;
			this.lampHours.Exclusive = false;
			resources.ApplyResources(this.lampHours, "lampHours");
			this.lampHours.ForeColor = System.Drawing.Color.Navy;
			this.lampHours.Name = "lampHours";
			this.lampHours.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.lampHours.Offline = false;
			this.lampHours.WordWrap = false;
			// 
			// filterPosition
			// 
			this.filterPosition.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.filterPosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.filterPosition.ConsoleFontStyle = ElveZa.FontStyleType.RegularFont;
			this.filterPosition.Cursor = System.Windows.Forms.Cursors.Default;
			this.filterPosition.DecimalPlaces = -1;
			this.filterPosition.Exclusive = false;
			resources.ApplyResources(this.filterPosition, "filterPosition");
			this.filterPosition.ForeColor = System.Drawing.Color.Navy;
			this.filterPosition.Name = "filterPosition";
			this.filterPosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.filterPosition.Offline = false;
			this.filterPosition.WordWrap = false;
			// 
			// leakDetectorStateDetail
			// 
			this.leakDetectorStateDetail.BackColor = System.Drawing.Color.Transparent;
			this.leakDetectorStateDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.leakDetectorStateDetail, "leakDetectorStateDetail");
			this.leakDetectorStateDetail.Name = "leakDetectorStateDetail";
			this.leakDetectorStateDetail.TabStop = false;
			this.leakDetectorStateDetail.Click += new System.EventHandler(this.leakDetectorStateDetail_Click);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.label9.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.label9.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label9.DecimalPlaces = -1;
			this.label9.Exclusive = false;
			resources.ApplyResources(this.label9, "label9");
			this.label9.ForeColor = System.Drawing.Color.Navy;
			this.label9.Name = "label9";
			this.label9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label9.Offline = false;
			this.label9.WordWrap = false;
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
			this.leakDetectorState.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.leakDetectorState.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.leakDetectorState.ConsoleFontStyle = ElveZa.FontStyleType.RegularFont;
			this.leakDetectorState.DecimalPlaces = -1;
			this.leakDetectorState.Exclusive = false;
			resources.ApplyResources(this.leakDetectorState, "leakDetectorState");
			this.leakDetectorState.ForeColor = System.Drawing.Color.Navy;
			this.leakDetectorState.Name = "leakDetectorState";
			this.leakDetectorState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.leakDetectorState.Offline = false;
			this.leakDetectorState.WordWrap = false;
			// 
			// ledPanelDetail
			// 
			this.ledPanelDetail.BackColor = System.Drawing.Color.Transparent;
			this.ledPanelDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.ledPanelDetail, "ledPanelDetail");
			this.ledPanelDetail.Name = "ledPanelDetail";
			this.ledPanelDetail.TabStop = false;
			this.ledPanelDetail.Click += new System.EventHandler(this.ledPanelDetail_Click);
			// 
			// wavelengthB
			// 
			this.wavelengthB.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.wavelengthB.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.wavelengthB.ConsoleFontStyle = ElveZa.FontStyleType.UnderlineFont;
			this.wavelengthB.Cursor = System.Windows.Forms.Cursors.Hand;
			this.wavelengthB.DecimalPlaces = -1;
			this.wavelengthB.Exclusive = false;
			resources.ApplyResources(this.wavelengthB, "wavelengthB");
			this.wavelengthB.ForeColor = System.Drawing.Color.Blue;
			this.wavelengthB.Name = "wavelengthB";
			this.wavelengthB.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.wavelengthB.Offline = false;
			this.wavelengthB.WordWrap = false;
			this.wavelengthB.Click += new System.EventHandler(this.wavelengthB_Click);
			// 
			// wavelengthA
			// 
			this.wavelengthA.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.wavelengthA.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.wavelengthA.ConsoleFontStyle = ElveZa.FontStyleType.UnderlineFont;
			this.wavelengthA.Cursor = System.Windows.Forms.Cursors.Hand;
			this.wavelengthA.DecimalPlaces = -1;
			this.wavelengthA.Exclusive = false;
			resources.ApplyResources(this.wavelengthA, "wavelengthA");
			this.wavelengthA.ForeColor = System.Drawing.Color.Blue;
			this.wavelengthA.Name = "wavelengthA";
			this.wavelengthA.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.wavelengthA.Offline = false;
			this.wavelengthA.WordWrap = false;
			this.wavelengthA.Click += new System.EventHandler(this.wavelengthA_Click);
			// 
			// absorbanceB
			// 
			this.absorbanceB.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.absorbanceB.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.absorbanceB.ConsoleFontStyle = ElveZa.FontStyleType.RegularFont;
			this.absorbanceB.DecimalPlaces = -1;
			this.absorbanceB.Exclusive = false;
			resources.ApplyResources(this.absorbanceB, "absorbanceB");
			this.absorbanceB.ForeColor = System.Drawing.Color.Navy;
			this.absorbanceB.Name = "absorbanceB";
			this.absorbanceB.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.absorbanceB.Offline = false;
			this.absorbanceB.WordWrap = false;
			// 
			// absorbanceA
			// 
			this.absorbanceA.BackColor = System.Drawing.Color.FromArgb(240, ((System.Byte)(255)), 240);
			this.absorbanceA.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentStyle;
			this.absorbanceA.ConsoleFontStyle = ElveZa.FontStyleType.RegularFont;
			this.absorbanceA.Cursor = System.Windows.Forms.Cursors.Default;
			this.absorbanceA.DecimalPlaces = -1;
			this.absorbanceA.Exclusive = false;
			resources.ApplyResources(this.absorbanceA, "absorbanceA");
			this.absorbanceA.ForeColor = System.Drawing.Color.Navy;
			this.absorbanceA.Name = "absorbanceA";
			this.absorbanceA.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.absorbanceA.Offline = false;
			this.absorbanceA.WordWrap = false;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.label10.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicsFont;
			this.label10.DecimalPlaces = -1;
			this.label10.Exclusive = false;
			resources.ApplyResources(this.label10, "label10");
			this.label10.ForeColor = System.Drawing.Color.Navy;
			this.label10.Name = "label10";
			this.label10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.label10.Offline = false;
			this.label10.WordWrap = false;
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
			this.ledPanel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.ledPanel.ConsoleFontStyle = default(ElveZa.FontStyleType);
			this.ledPanel.Controls.Add(this.lampState);
			this.ledPanel.Controls.Add(this.power);
			this.ledPanel.Controls.Add(this.powerLed);
			this.ledPanel.Controls.Add(this.lampLed);
			this.ledPanel.Exclusive = false;
			this.ledPanel.ForeColor = System.Drawing.Color.Red;
			this.ledPanel.Name = "ledPanel";
			this.ledPanel.Offline = false;
			// 
			// lampState
			// 
			this.lampState.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.lampState.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.lampState.ConsoleFontStyle = ElveZa.FontStyleType.BoldFont;
			this.lampState.DecimalPlaces = -1;
			this.lampState.Exclusive = false;
			resources.ApplyResources(this.lampState, "lampState");
			this.lampState.ForeColor = System.Drawing.Color.Navy;
			this.lampState.Name = "lampState";
			this.lampState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.lampState.Offline = false;
			this.lampState.WordWrap = false;
			// 
			// power
			// 
			this.power.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.FilledBackgroundStyle;
			this.power.ConsoleFontStyle = ElveZa.FontStyleType.BoldFont;
			this.power.DecimalPlaces = -1;
			this.power.Exclusive = false;
			resources.ApplyResources(this.power, "power");
			this.power.ForeColor = System.Drawing.Color.Navy;
			this.power.Name = "power";
			this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FIXED;
			this.power.Offline = false;
			this.power.WordWrap = false;
			// 
			// powerLed
			// 
			resources.ApplyResources(this.powerLed, "powerLed");
			this.powerLed.Mode = ElveZa.LED.Mode.Off;
			this.powerLed.Name = "powerLed";
			// 
			// lampLed
			// 
			resources.ApplyResources(this.lampLed, "lampLed");
			this.lampLed.Mode = ElveZa.LED.Mode.Off;
			this.lampLed.Name = "lampLed";
			// 
			// CMSchematicForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ControlBox = false;
			this.Controls.Add(this.ledPanel);
			this.Controls.Add(this.powerSupplyState);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.channelASample);
			this.Controls.Add(this.absorbanceB);
			this.Controls.Add(this.absorbanceA);
			this.Controls.Add(this.wavelengthB);
			this.Controls.Add(this.wavelengthA);
			this.Controls.Add(this.ledPanelDetail);
			this.Controls.Add(this.leakDetectorStateDetail);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.leakDetector);
			this.Controls.Add(this.leakDetectorState);
			this.Controls.Add(this.filterPosition);
			this.Controls.Add(this.lampHours);
			this.Controls.Add(this.lampSerialNumber);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.channelBSample);
			this.Controls.Add(this.channelBReference);
			this.Controls.Add(this.channelAReference);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimizeBox = false;
			this.Name = "CMSchematicForm";
			this.Deactivate += new System.EventHandler(this.CMSchematicForm_Deactivate);
			this.Resize += new System.EventHandler(this.CMSchematicForm_Resize);
			this.Activated += new System.EventHandler(this.CMSchematicForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.channelASample)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelAReference)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelBSample)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelBReference)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampSerialNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetectorStateDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetector)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetectorState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanelDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelengthB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelengthA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.absorbanceB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.absorbanceA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lampState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void menuItem33_Click(object sender, System.EventArgs e)
		{
			// Opens the log entry dialog modally with the instrument preselected by its remote
			// name.
			AddLogEntry al = new AddLogEntry();
			al.SelectedInstrument = iRemoteCM.Name;
			al.ShowDialog();
		}

		/// <summary> 
		/// CMSchematicForm_Resize
		/// This method insures that the form not be allowed to resize, minimize, maximiz... 
		/// The Console app is going to size it for us.
		/// "ControlBox" must be set to false to hide the control box that contains the X close button.
		/// </summary>
		private void CMSchematicForm_Resize(object sender, System.EventArgs e)
		{
			// Reapplied on every resize so the form keeps no control box and no minimize or
			// maximize buttons.
			this.ControlBox = false;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
		} // End

		/// <summary>
		/// Retrieves the status of the CM module.
		/// </summary>
		/// <param name="statusObject"> Out Param of the Status object returned. </param>
		private void GetStatusThread( out object statusObject )
		{
			// Defaults to null so a skipped or failed fetch sends DisplayStatusData into its
			// branch that clears the LEDs.
			statusObject = null;

			try
			{
				if( iRemoteCM != null )
				{
					// Status is fetched by InstrumentID through the shared instrument globals;
					// iRemoteCM only acts as a guard here.
					string oStatusXml = I150_InstrumentGlobals<ElveZa.Remote.IRemoteCM>.StatusXml(InstrumentID);
					statusObject = oStatusXml;

					this._IsInteractive = Globals.Remote.RemoteSystem.IsInteractive;
				}
			}
			catch( Exception ex )
			{
				TraceLog.WriteException( ex );
			}
		}

		/// <summary>
		/// Displays the data retrieved from GetStatusThread
		/// </summary>
		/// <param name="oStatusXml"> Display the Status object xml. </param>
		private void DisplayStatusData( object oStatusXml )
		{
			try
			{
                // Online state is read from the globals on each update, independent of the XML,
                // and applies even when no XML arrived.
                bool isOffline = !I150_InstrumentGlobals<ElveZa.Remote.IRemoteCM>.IsOnline(InstrumentID);
				Offline = isOffline;

				// The "as string" cast yields null for a non-string object, so null, empty or
				// non-string status all take the else branch.
				if (!string.IsNullOrEmpty(oStatusXml as string))
				{
					string statusXml = (string)oStatusXml;

					XmlDocument dom = new XmlDocument();
					dom.LoadXml(statusXml);

					XmlNode statusNode = dom.DocumentElement;

					// If a named element is missing, the indexer returns null and reading
					// InnerText throws; the catch below logs it and the rest of this update is
					// skipped.
					lampStateText = statusNode["Lamp"].InnerText;
					isLampOn = lampStateText == Resources.GetString("LampState_On");
					// Any third lamp text counts as an error, and that alone makes isLampAvailable
					// false.
					isLampError = lampStateText != Resources.GetString("LampState_On") 
									&& lampStateText != Resources.GetString("State_Off");

					isLampAvailable = !isOffline && !I150_InstrumentGlobals<ElveZa.Remote.IRemoteCM>.IsExclusive(InstrumentID) && !isLampError;
						
					string systemStateInitializing = "SystemStateInitializing";
					// The localized text for the initializing state is looked up by enumeration
					// key and compared to the State node as plain text.
					string systemStateInitializingText = Resources.GetICSEnumeration("tSystemState", systemStateInitializing + "_0");
					
					bool isSystemInitializing = statusNode["State"].InnerText == systemStateInitializingText;
					// Exact, case-sensitive comparison with the literal "true".
					bool isApplicationExclusive = statusNode["IsExclusive"].InnerText == "true";

					toolbar.SetOffline("CM", isOffline, isApplicationExclusive);
					
					if (isApplicationExclusive)
					{
						// While the application holds exclusive access, the form is marked
						// exclusive only if this instrument is not exclusive according to the
						// globals.
						Exclusive = !I150_InstrumentGlobals<ElveZa.Remote.IRemoteCM>.IsExclusive(InstrumentID);
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !isSystemInitializing && I150_InstrumentGlobals<ElveZa.Remote.IRemoteCM>.IsExclusive(InstrumentID));
					}
					else
					{
						Exclusive = true;
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !isSystemInitializing);
					}
			
					if (cmTopForm != null)
						cmTopForm.SetCMLeds(this, dom, powerLed, lampLed);
					else
						cmTopFormOriginal.SetCMLeds(this, dom, powerLed, lampLed);

					string onAsString = Resources.GetICSEnumeration("gBoolean", "BooleanOn_1B");
					string offAsString = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
			
					string locked = "true";
					// AutoZero and ChangeWavelengthMode need the instrument online and either
					// interactive control or no exclusive hold; for example, online, not
					// interactive and exclusive gives false.
					bool b = !isOffline && (_IsInteractive || !isApplicationExclusive);
					toolbar.EnableButton(ConsoleToolBar.ToolButton.AutoZero, b);
					toolbar.EnableButton(ConsoleToolBar.ToolButton.ChangeWavelengthMode, b);

					// Image index 1 when this instrument is exclusive, 0 otherwise.
					toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ActivateSchematic, I150_InstrumentGlobals<ElveZa.Remote.IRemoteCM>.IsExclusive(InstrumentID)? 1 : 0);
					
					// Makes the same exclusive decision as above, but the button enablement also
					// requires the form to be online; because it runs later, this result is the
					// one left in place.
					if (statusNode["IsExclusive"].InnerText == locked)
					{
						Exclusive = !I150_InstrumentGlobals<ElveZa.Remote.IRemoteCM>.IsExclusive(InstrumentID);
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !Offline && !isSystemInitializing && I150_InstrumentGlobals<ElveZa.Remote.IRemoteCM>.IsExclusive(InstrumentID));
					}
					else
					{
						Exclusive = true;
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !Offline && !isSystemInitializing);
					}
					// The serial number is shown after a localized prefix.
					lampSerialNumber.Text = Resources.GetString("CMSchematic_SerialNumber") 
						+ statusNode["LampSerialNumber"].InnerText;


					lampHours.Text       = statusNode["LampHours"].InnerText;

					string noFilterPosition = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionNone_0");
					string fp				= statusNode["FilterPosition"].InnerText;
					// The "no filter" enumeration value is replaced by a localized no-filter
					// string; any other position text is shown as received.
					filterPosition.Text  = fp == noFilterPosition
												? Resources.GetString("CMSchematic_NoFilter")
												: fp;
                
 					leakDetectorState.Text = statusNode["LeakDetectorState"].InnerText;
				
					// Channel A is always read; channel B only in dual mode.
					XmlNode channelNode = statusNode["ChannelA"];
					
					channelASample.TruncatedText = channelNode["SampleEnergy"	].InnerText;
					channelAReference.TruncatedText = channelNode["ReferenceEnergy"	].InnerText;
					absorbanceA.TruncatedText = channelNode["Absorbance"    ].InnerText;
					wavelengthA.TruncatedText = channelNode["Wavelength"    ].InnerText;

					isDualMode = statusNode["DataMode"].InnerText == Resources.GetString("DataMode_DualWavelength");

					// Image index 1 marks dual wavelength mode, 0 single.
					toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ChangeWavelengthMode, isDualMode ? 1 : 0);
					
					if(isDualMode)
					{
						// The channel B labels are made visible before they are filled, so they
						// appear as soon as the mode changes.
						XmlNode channelNodeB = statusNode["ChannelB"];
						this.wavelengthB.Visible = true;
						this.absorbanceB.Visible = true;
						this.channelBSample.Visible = true;
						this.channelBReference.Visible = true;
						wavelengthB.TruncatedText = channelNodeB["Wavelength"    ].InnerText;
						absorbanceB.TruncatedText= channelNodeB["Absorbance"    ].InnerText;
						channelBSample.TruncatedText    = channelNodeB["SampleEnergy"	].InnerText;
						channelBReference.TruncatedText = channelNodeB["ReferenceEnergy"	].InnerText;
					}
					else
					{						
						// In single mode the channel B labels are hidden but keep their last
						// values.
						this.wavelengthB.Visible = false;
						this.absorbanceB.Visible = false;
						this.channelBSample.Visible = false;
						this.channelBReference.Visible = false;
					}
				}
				else
				{
					// With no usable status, the parent receives a null document for the LEDs.
					if (cmTopForm != null)
						cmTopForm.SetCMLeds(this, null, powerLed, lampLed);
					else
						cmTopFormOriginal.SetCMLeds(this, null, powerLed, lampLed);
				}
			}	
			catch ( Exception ex )
			{
				TraceLog.WriteException( ex );
			}
		}

		/// <summary>
		/// Event handler for the CMSchematicForm Activated event.
		/// Starts the real time updates of displayed data.
		/// </summary>
		private void CMSchematicForm_Activated(object sender, System.EventArgs e)
		{
			// The first activation sets initialized; every activation re-enables updates and
			// points F1 help at the wavelength topic.
			if( !initialized )
			{
				initialized = true;
			}
			realtimeThread.EnableUpdates = true;
			F1HelpFilter.SetHelpID(this, @"acqtuv.chm::", @"Preparing_the_CM_Detector/setting_wavelengths.htm");
		}

		/// <summary>
		/// Event handler for the CMSchematicForm Deactivate event.
		/// Stops the real time updates of displayed data. 
		/// </summary>
		private void CMSchematicForm_Deactivate(object sender, System.EventArgs e)
		{
			// Updates stop before ReleaseAndReset, which can show a modal message while
			// interactive control is released.
			realtimeThread.EnableUpdates = false;
			ReleaseAndReset();
			F1HelpFilter.SetDefaultHelpID();
		}

		private void ledPanelDetail_Click(object sender, System.EventArgs e)
		{

		}

		private void absorbanceADetail_Click(object sender, System.EventArgs e)
		{

		}

		private void absorbanceBDetail_Click(object sender, System.EventArgs e)
		{

		}

		private void wavelengthA_Click(object sender, System.EventArgs e)
		{

		}

		private void wavelengthB_Click(object sender, System.EventArgs e)
		{

		}

		private void leakDetectorStateDetail_Click(object sender, System.EventArgs e)
		{

		}

		private ConsoleToolBar AddToolbar(Form f)
		{
			// Button order is fixed here, with two separators splitting the buttons into groups.
			ConsoleToolBar items = new ConsoleToolBar(this.Size, 
												new ConsoleToolBar.ToolButton[]		{ 
																						ConsoleToolBar.ToolButton.StopFlow,
                                                                                        ConsoleToolBar.ToolButton.Separator,
																						ConsoleToolBar.ToolButton.SetLamp,
																						ConsoleToolBar.ToolButton.AutoZero,
																						ConsoleToolBar.ToolButton.ChangeWavelengthMode,
																						ConsoleToolBar.ToolButton.Separator ,
																						ConsoleToolBar.ToolButton.ActivateSchematic,
																						ConsoleToolBar.ToolButton.ReturnHome  
																						});
	
			// The toolbar is stretched to the form's height, keeping the width ConsoleToolBar
			// chose.
			items.Size = new Size(items.Width, this.Height);

			// Add it to the form
			f.Controls.Add(items);

			// StopFlow and ReturnHome go to shared Globals handlers; the other buttons go to this
			// form's methods.
			items.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow,		new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
			items.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
			items.SetButtonDelegate(ConsoleToolBar.ToolButton.SetLamp,		new ConsoleToolBar.ToolButtonDelegate(OnSetLamp));
			items.SetButtonDelegate(ConsoleToolBar.ToolButton.AutoZero,	new ConsoleToolBar.ToolButtonDelegate(OnAutoZero));
			items.SetButtonDelegate(ConsoleToolBar.ToolButton.ChangeWavelengthMode,	new ConsoleToolBar.ToolButtonDelegate(OnWavelengthMode));
			items.SetButtonDelegate(ConsoleToolBar.ToolButton.ActivateSchematic, new ConsoleToolBar.ToolButtonDelegate(ActivateSchematic_Click));
			// Starts on the single mode image, matching isDualMode's default of false.
			items.SetButtonImage(ConsoleToolBar.ToolButton.ChangeWavelengthMode, 0);
			
			return items;
		}

		/// <summary>
		/// Does nothing unless interactive control is held; otherwise releases it, resets the
		/// column manager and tells the user with a message box.
		/// </summary>
		private void ReleaseAndReset()
		{
			
			if (Globals.s_IRemote.RemoteSystem.IsInteractive)
			{
				Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
				iRemoteCM.ResetColumnManager();
				AcquityMessageBox.Show(Resources.GetString("CMSchematic_ExitPrompt"),
						Resources.GetString("CMSchematic_ExitCaption"),
						MessageBoxButtons.OK,
						AcquityMessageBox.MessageType.Information);
			}

		}
		/// <summary>
		/// Toggles interactive control: releasing and resetting when it is held, requesting it
		/// otherwise.
		/// </summary>
		private void ActivateSchematic_Click(object sender, System.EventArgs e)
		{
			if (Globals.s_IRemote.RemoteSystem.IsInteractive)
				ReleaseAndReset();
			else
				Globals.s_IRemote.RemoteSystem.RequestInteractive();
		}

		/// <summary>
		/// The menu command is shown only in service mode.
		/// </summary>
		private void serviceModeOnly_Visable(object sender, System.EventArgs e)
		{
			((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Visible = Globals.isServiceMode;
		}
	
		/// <summary>
		/// Find baseline & Auto zero.
		/// </summary>
		public void OnAutoZero(object sender, System.EventArgs e)
		{
		}
	
		public void OnWavelengthMode(object sender, System.EventArgs e) 
		{
		}
	
		public void OnSetLamp(object sender, System.EventArgs e) 
		{
		}

		/// <summary>
		/// Lazily fills the cache from iRemoteCM.Name and retries on every read while it is still
		/// empty; any exception is swallowed and the current value is returned.
		/// </summary>
		public string InstrumentID
		{
			get
			{
				try
				{
					if (string.IsNullOrEmpty(instrumentID))
					{
						if (iRemoteCM != null)
							instrumentID = iRemoteCM.Name;
					}
				}
				catch
				{
				}

				return instrumentID;
			}
		}
	}
}
