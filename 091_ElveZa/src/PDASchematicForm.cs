/*
 * Shows a PDA detector's live status as a schematic of labels, LEDs and toolbar buttons. The
 * constructor hooks GetStatusThread to the realtime thread's fetch event and DisplayStatusData to
 * its display event. The first returns the instrument's status XML, and the second parses it into
 * the controls and the toolbar state. Activated turns these updates on, and Deactivate turns them
 * off and gives up interactive control. The last parsed root is kept in PDARoot so the flow cell
 * popup can read from it, and the lamp button reuses the lamp state the last display worked out.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using ElveZa;
using ElveZa.Remote;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// PDASchematicForm: displays a schematic diagram of the PDA
	/// </summary>
	[ComVisible(false)]
	public class PDASchematicForm : ConsoleForm
	{
		private bool initialized = false;
		/// <summary>
		/// Created only by the two-argument constructor, but Activated and Deactivate use it
		/// unconditionally.
		/// </summary>
		private RealtimeThread realtimeThread;
		private System.Windows.Forms.PictureBox pictureBox1;
		private ConsoleLabel label20;
		private ConsoleLabel label1;
		private ConsoleLabel label2;
		private ConsoleLabel label3;
		private ConsoleLabel label4;
		private ConsoleLabel label7;
		private ConsoleLabel label8;
		private ConsoleLabel lampSerialNumber;
		private ConsoleLabel lampHours;
		private ConsoleLabel filterPosition;
		private System.Windows.Forms.PictureBox ledPanelDetail;
		private ConsoleLabel label10;
		private System.Windows.Forms.PictureBox powerSupplyState;
		private ConsolePanel ledPanel;
		private ConsoleLabel lampState;
		private ConsoleLabel power;
		private ConsoleStatusLED powerLed;
		private ConsoleStatusLED lampLed;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel consoleLabel4;
		private ConsoleLabel consoleLabel5;
		private ConsoleLabel consoleLabel6;
		private ConsoleLabel exposureTime;
		private ConsoleLabel sampleRate;
		private ConsoleLabel wavelength2;
		private ConsoleLabel wavelength1;
		
		/// <summary>
		/// Filled through ref by F1HelpFilter.GetHelpID each time the form is activated.
		/// </summary>
		string filename = "";
		string keyword = "";
		/// <summary>
		/// Its Name supplies the instrument ID, and it is also used for the compatibility lookup
		/// and the lamp command.
		/// </summary>
		private IRemotePDA iRemotePDA = null;
		/// <summary>
		/// A common toolbar
		/// </summary>
		public ConsoleToolBar toolbar = null;
		private PDADetectorTopForm pdaTopForm;
		/// <summary>
		/// True when the last status reported the lamp as lighting, warming up or on; OnSetLamp
		/// passes it to PDAGlobals.SetLamp.
		/// </summary>
		private bool isLampOn = false;
		private string lampStateFromXml = String.Empty;

		private ConsoleLabel flowCellSerialNum;
		private ConsoleLabel flowCellType;
		private System.Windows.Forms.PictureBox flowCellDetail;
		/// <summary>
		/// Null until the first non-null status has been parsed; flowCellDetail_Click reads the
		/// flow cell values from it.
		/// </summary>
		private XmlNode PDARoot;
		/// <summary>
		/// Built lazily by ShowDetail on first use and reused for every later popup.
		/// </summary>
		private ComponentInfo info = null;

		/// <summary>
		/// The instrument ID for highest performance 
		/// </summary>
		string instrumentID = "";

		/// <summary>
		/// Taken from the remote system in GetStatusThread and read by DisplayStatusData to enable
		/// the Runhold button.
		/// </summary>
		private bool isInteractive = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor for PDASchematicForm
		/// </summary>
		public PDASchematicForm()
		{
			// Designer failures are logged and not rethrown, so the form can exist with some
			// controls missing.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch(Exception ex)
			{
                TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Constructor for PDASchematicForm
		/// </summary>
		/// <param name="iRemote"> IRemotePDA interface of the detector</param>
		/// <param name="parent"> The parent Top Form </param>
		public PDASchematicForm(IRemotePDA iRemote, PDADetectorTopForm parent)
		{
			
			// Any exception in this block is swallowed; if one occurs before the realtime thread
			// is created, that field stays null.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				pdaTopForm = parent;
				iRemotePDA = iRemote;
				// This party's exclusive.  Mark it so.
				//
				Exclusive = true;

				// The parent adds a menu for this form, and the returned menu control is styled
				// below with the form's background and font.
				MenuControl mc = parent.AddMenu(this);
	
				// Must be set before any status arrives, because DisplayStatusData calls toolbar
				// methods on every update.
				toolbar = AddToolbar(this);

				ConsoleStyles.ChangeBackground(this,BackgroundStyleType.Standard01);
				ConsoleStyles.ChangeBackground(mc,BackgroundStyleType.Standard01);
				ConsoleStyles.ChangeFont(mc,FontStyleType.Message80);
				
				// GetStatusThread produces the status object and DisplayStatusData consumes it;
				// both are raised by this thread object.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent+=new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				realtimeThread.DisplayStatusDataEvent+= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
	
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(PDASchematicForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label20 = new ConsoleLabel();
			this.label1 = new ConsoleLabel();
			this.label2 = new ConsoleLabel();
			this.label3 = new ConsoleLabel();
			this.label4 = new ConsoleLabel();
			this.label7 = new ConsoleLabel();
			this.label8 = new ConsoleLabel();
			this.lampSerialNumber = new ConsoleLabel();
			this.lampHours = new ConsoleLabel();
			this.filterPosition = new ConsoleLabel();
			this.ledPanelDetail = new System.Windows.Forms.PictureBox();
			this.wavelength2 = new ConsoleLabel();
			this.wavelength1 = new ConsoleLabel();
			this.exposureTime = new ConsoleLabel();
			this.sampleRate = new ConsoleLabel();
			this.label10 = new ConsoleLabel();
			this.powerSupplyState = new System.Windows.Forms.PictureBox();
			this.ledPanel = new ConsolePanel();
			this.lampState = new ConsoleLabel();
			this.power = new ConsoleLabel();
			this.powerLed = new ConsoleStatusLED();
			this.lampLed = new ConsoleStatusLED();
			this.consoleLabel1 = new ConsoleLabel();
			this.consoleLabel2 = new ConsoleLabel();
			this.consoleLabel3 = new ConsoleLabel();
			this.consoleLabel4 = new ConsoleLabel();
			this.consoleLabel5 = new ConsoleLabel();
			this.consoleLabel6 = new ConsoleLabel();
			this.flowCellSerialNum = new ConsoleLabel();
			this.flowCellDetail = new System.Windows.Forms.PictureBox();
			this.flowCellType = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampSerialNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanelDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelength2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelength1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exposureTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lampState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellSerialNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(178)), ((System.Byte)(178)), ((System.Byte)(178)));
			this.label20.ConsoleBackStyle = BackgroundStyleType.Dark01;
			this.label20.ConsoleFontStyle = FontStyleType.Message70;
			this.label20.DecimalPlaces = -1;
			this.label20.Exclusive = false;
			resources.ApplyResources(this.label20, "label20");
			this.label20.ForeColor = System.Drawing.Color.Navy;
			this.label20.Name = "label20";
			this.label20.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.label20.Offline = false;
			this.label20.WordWrap = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label1.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.label1.ConsoleFontStyle = FontStyleType.Message70;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Name = "label1";
			this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.label1.Offline = false;
			this.label1.WordWrap = false;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label2.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.label2.ConsoleFontStyle = FontStyleType.Message70;
			this.label2.DecimalPlaces = -1;
			this.label2.Exclusive = false;
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Name = "label2";
			this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.label2.Offline = false;
			this.label2.WordWrap = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label3.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.label3.ConsoleFontStyle = FontStyleType.Message70;
			this.label3.DecimalPlaces = -1;
			this.label3.Exclusive = false;
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.Name = "label3";
			this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.label3.Offline = false;
			this.label3.WordWrap = false;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label4.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.label4.ConsoleFontStyle = FontStyleType.Message70;
			this.label4.DecimalPlaces = -1;
			this.label4.Exclusive = false;
			resources.ApplyResources(this.label4, "label4");
			this.label4.ForeColor = System.Drawing.Color.Navy;
			this.label4.Name = "label4";
			this.label4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.label4.Offline = false;
			this.label4.WordWrap = false;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label7.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.label7.ConsoleFontStyle = FontStyleType.Message70;
			this.label7.DecimalPlaces = -1;
			this.label7.Exclusive = false;
			resources.ApplyResources(this.label7, "label7");
			this.label7.ForeColor = System.Drawing.Color.Navy;
			this.label7.Name = "label7";
			this.label7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.label7.Offline = false;
			this.label7.WordWrap = false;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label8.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.label8.ConsoleFontStyle = FontStyleType.Message70;
			this.label8.DecimalPlaces = -1;
			this.label8.Exclusive = false;
			resources.ApplyResources(this.label8, "label8");
			this.label8.ForeColor = System.Drawing.Color.Navy;
			this.label8.Name = "label8";
			this.label8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.label8.Offline = false;
			this.label8.WordWrap = false;
			// 
			// lampSerialNumber
			// 
			this.lampSerialNumber.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.lampSerialNumber.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.lampSerialNumber.ConsoleFontStyle = FontStyleType.Data80;
			this.lampSerialNumber.Cursor = System.Windows.Forms.Cursors.Default;
			this.lampSerialNumber.DecimalPlaces = -1;
			this.lampSerialNumber.Exclusive = false;
			resources.ApplyResources(this.lampSerialNumber, "lampSerialNumber");
			this.lampSerialNumber.ForeColor = System.Drawing.Color.Navy;
			this.lampSerialNumber.Name = "lampSerialNumber";
			this.lampSerialNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.lampSerialNumber.Offline = false;
			this.lampSerialNumber.WordWrap = false;
			// 
			// lampHours
			// 
			this.lampHours.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.lampHours.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.lampHours.ConsoleFontStyle = FontStyleType.Data80;
			this.lampHours.Cursor = System.Windows.Forms.Cursors.Default;
			this.lampHours.DecimalPlaces = -1;
			this.lampHours.Exclusive = false;
			resources.ApplyResources(this.lampHours, "lampHours");
			this.lampHours.ForeColor = System.Drawing.Color.Navy;
			this.lampHours.Name = "lampHours";
			this.lampHours.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.lampHours.Offline = false;
			this.lampHours.WordWrap = false;
			// 
			// filterPosition
			// 
			this.filterPosition.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.filterPosition.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.filterPosition.ConsoleFontStyle = FontStyleType.Data80;
			this.filterPosition.Cursor = System.Windows.Forms.Cursors.Default;
			this.filterPosition.DecimalPlaces = -1;
			this.filterPosition.Exclusive = false;
			resources.ApplyResources(this.filterPosition, "filterPosition");
			this.filterPosition.ForeColor = System.Drawing.Color.Navy;
			this.filterPosition.Name = "filterPosition";
			this.filterPosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.filterPosition.Offline = false;
			this.filterPosition.WordWrap = false;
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
			// wavelength2
			// 
			this.wavelength2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.wavelength2.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.wavelength2.ConsoleFontStyle = FontStyleType.Data80;
			this.wavelength2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.wavelength2.DecimalPlaces = -1;
			this.wavelength2.Exclusive = false;
			resources.ApplyResources(this.wavelength2, "wavelength2");
			this.wavelength2.ForeColor = System.Drawing.Color.Navy;
			this.wavelength2.Name = "wavelength2";
			this.wavelength2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.wavelength2.Offline = false;
			this.wavelength2.WordWrap = false;
			// 
			// wavelength1
			// 
			this.wavelength1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.wavelength1.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.wavelength1.ConsoleFontStyle = FontStyleType.Data80;
			this.wavelength1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.wavelength1.DecimalPlaces = -1;
			this.wavelength1.Exclusive = false;
			resources.ApplyResources(this.wavelength1, "wavelength1");
			this.wavelength1.ForeColor = System.Drawing.Color.Navy;
			this.wavelength1.Name = "wavelength1";
			this.wavelength1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.wavelength1.Offline = false;
			this.wavelength1.WordWrap = true;
			// 
			// exposureTime
			// 
			this.exposureTime.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.exposureTime.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.exposureTime.ConsoleFontStyle = FontStyleType.Data80;
			this.exposureTime.DecimalPlaces = -1;
			this.exposureTime.Exclusive = false;
			resources.ApplyResources(this.exposureTime, "exposureTime");
			this.exposureTime.ForeColor = System.Drawing.Color.Navy;
			this.exposureTime.Name = "exposureTime";
			this.exposureTime.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.exposureTime.Offline = false;
			this.exposureTime.WordWrap = false;
			// 
			// sampleRate
			// 
			this.sampleRate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.sampleRate.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.sampleRate.ConsoleFontStyle = FontStyleType.Data80;
			this.sampleRate.Cursor = System.Windows.Forms.Cursors.Default;
			this.sampleRate.DecimalPlaces = -1;
			this.sampleRate.Exclusive = false;
			resources.ApplyResources(this.sampleRate, "sampleRate");
			this.sampleRate.ForeColor = System.Drawing.Color.Navy;
			this.sampleRate.Name = "sampleRate";
			this.sampleRate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.sampleRate.Offline = false;
			this.sampleRate.WordWrap = false;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label10.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.label10.ConsoleFontStyle = FontStyleType.Message70;
			this.label10.DecimalPlaces = -1;
			this.label10.Exclusive = false;
			resources.ApplyResources(this.label10, "label10");
			this.label10.ForeColor = System.Drawing.Color.Navy;
			this.label10.Name = "label10";
			this.label10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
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
			this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ledPanel.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.ledPanel.ConsoleFontStyle = FontStyleType.LabelAndButton80;
			this.ledPanel.Controls.Add(this.lampState);
			this.ledPanel.Controls.Add(this.power);
			this.ledPanel.Controls.Add(this.powerLed);
			this.ledPanel.Controls.Add(this.lampLed);
			this.ledPanel.Exclusive = false;
			this.ledPanel.ForeColor = System.Drawing.Color.Red;
			this.ledPanel.Name = "ledPanel";
			this.ledPanel.Offline = false;
			this.ledPanel.RoundedCorners = true;
			// 
			// lampState
			// 
			this.lampState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.lampState.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.lampState.ConsoleFontStyle = FontStyleType.LabelAndButton70;
			this.lampState.DecimalPlaces = -1;
			this.lampState.Exclusive = false;
			resources.ApplyResources(this.lampState, "lampState");
			this.lampState.ForeColor = System.Drawing.Color.Navy;
			this.lampState.Name = "lampState";
			this.lampState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.lampState.Offline = false;
			this.lampState.WordWrap = false;
			// 
			// power
			// 
			this.power.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.power.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.power.ConsoleFontStyle = FontStyleType.LabelAndButton70;
			this.power.DecimalPlaces = -1;
			this.power.Exclusive = false;
			resources.ApplyResources(this.power, "power");
			this.power.ForeColor = System.Drawing.Color.Navy;
			this.power.Name = "power";
			this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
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
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.consoleLabel1.ConsoleFontStyle = FontStyleType.Data80;
			this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = true;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.consoleLabel2.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.consoleLabel2.ConsoleFontStyle = FontStyleType.Data80;
			this.consoleLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.WordWrap = true;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel3.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.consoleLabel3.ConsoleFontStyle = FontStyleType.Message70;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel4.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.consoleLabel4.ConsoleFontStyle = FontStyleType.Message70;
			this.consoleLabel4.DecimalPlaces = -1;
			this.consoleLabel4.Exclusive = false;
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.WordWrap = false;
			// 
			// consoleLabel5
			// 
			this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel5.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.consoleLabel5.ConsoleFontStyle = FontStyleType.Message70;
			this.consoleLabel5.DecimalPlaces = -1;
			this.consoleLabel5.Exclusive = false;
			resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
			this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.WordWrap = false;
			// 
			// consoleLabel6
			// 
			this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel6.ConsoleBackStyle = BackgroundStyleType.Standard01;
			this.consoleLabel6.ConsoleFontStyle = FontStyleType.Message70;
			this.consoleLabel6.DecimalPlaces = -1;
			this.consoleLabel6.Exclusive = false;
			resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
			this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel6.Name = "consoleLabel6";
			this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel6.Offline = false;
			this.consoleLabel6.WordWrap = false;
			// 
			// flowCellSerialNum
			// 
			this.flowCellSerialNum.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.flowCellSerialNum.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.flowCellSerialNum.ConsoleFontStyle = FontStyleType.Data80;
			this.flowCellSerialNum.Cursor = System.Windows.Forms.Cursors.Default;
			this.flowCellSerialNum.DecimalPlaces = -1;
			this.flowCellSerialNum.Exclusive = false;
			resources.ApplyResources(this.flowCellSerialNum, "flowCellSerialNum");
			this.flowCellSerialNum.ForeColor = System.Drawing.Color.Navy;
			this.flowCellSerialNum.Name = "flowCellSerialNum";
			this.flowCellSerialNum.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.flowCellSerialNum.Offline = false;
			this.flowCellSerialNum.WordWrap = false;
			// 
			// flowCellDetail
			// 
			this.flowCellDetail.BackColor = System.Drawing.Color.Transparent;
			this.flowCellDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.flowCellDetail, "flowCellDetail");
			this.flowCellDetail.Name = "flowCellDetail";
			this.flowCellDetail.TabStop = false;
			this.flowCellDetail.Click += new System.EventHandler(this.flowCellDetail_Click);
			// 
			// flowCellType
			// 
			this.flowCellType.AutoEllipsis = true;
			this.flowCellType.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.flowCellType.ConsoleBackStyle = BackgroundStyleType.StandardData01;
			this.flowCellType.ConsoleFontStyle = FontStyleType.Data80;
			this.flowCellType.Cursor = System.Windows.Forms.Cursors.Default;
			this.flowCellType.DecimalPlaces = -1;
			this.flowCellType.Exclusive = false;
			resources.ApplyResources(this.flowCellType, "flowCellType");
			this.flowCellType.ForeColor = System.Drawing.Color.Navy;
			this.flowCellType.Name = "flowCellType";
			this.flowCellType.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.flowCellType.Offline = false;
			this.flowCellType.WordWrap = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ControlBox = false;
			this.Controls.Add(this.flowCellDetail);
			this.Controls.Add(this.flowCellType);
			this.Controls.Add(this.flowCellSerialNum);
			this.Controls.Add(this.consoleLabel6);
			this.Controls.Add(this.consoleLabel5);
			this.Controls.Add(this.consoleLabel4);
			this.Controls.Add(this.consoleLabel3);
			this.Controls.Add(this.consoleLabel2);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.ledPanel);
			this.Controls.Add(this.powerSupplyState);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.exposureTime);
			this.Controls.Add(this.sampleRate);
			this.Controls.Add(this.wavelength2);
			this.Controls.Add(this.wavelength1);
			this.Controls.Add(this.ledPanelDetail);
			this.Controls.Add(this.filterPosition);
			this.Controls.Add(this.lampHours);
			this.Controls.Add(this.lampSerialNumber);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimizeBox = false;
			this.Name = "PDASchematicForm";
			this.Deactivate += new System.EventHandler(this.PDASchematicForm_Deactivate);
			this.Load += new System.EventHandler(this.PDASchematicForm_Load);
			this.Activated += new System.EventHandler(this.PDASchematicForm_Activated);
			this.Resize += new System.EventHandler(this.PDASchematicForm_Resize);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampSerialNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanelDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelength2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelength1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exposureTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lampState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellSerialNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Returns the toolbar built in the two-argument constructor; it is null after the
		/// parameterless one.
		/// </summary>
		public override ConsoleToolBar ToolBar 
		{
			get 
			{
				return toolbar;
			}
		}

		/// <summary>
		/// The instrument ID for highest performance 
		/// </summary>
		public String InstrumentID 
		{
			get 
			{ 
				try 
				{
					// Cached on the first read that finds a name; if the name is empty or the call
					// throws, the next read tries again.
					if (String.IsNullOrEmpty(instrumentID))
					{
						if (iRemotePDA != null)
							instrumentID = iRemotePDA.Name; 
					}
				}
				catch
					{}
				return instrumentID;
			}
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
		}

		
		/// <summary>
		/// Opens the log-entry dialog with this detector preselected.
		/// </summary>
		private void menuItem33_Click(object sender, System.EventArgs e)
		{
			AddLogEntry al = new AddLogEntry();
			al.SelectedInstrument = iRemotePDA.Name;
			al.ShowDialog();
		}

		/// <summary>
		/// Turns the title-bar buttons off again on every resize.
		/// </summary>
		private void PDASchematicForm_Resize(object sender, System.EventArgs e)
		{
			ControlBox=false;
            MinimizeBox = false;
            MaximizeBox = false;
		}

		/// <summary>
		/// Leaves the status null when there is no remote interface or the fetch throws;
		/// DisplayStatusData then only refreshes the LEDs.
		/// </summary>
		void GetStatusThread(out object statusObject)
		{
			statusObject=null;
	
			try
			{
				if (iRemotePDA != null)
				{
					String xml = InstrumentGlobals<IRemotePDA>.StatusXml(InstrumentID);
					statusObject = xml; 
					isInteractive = Globals.Remote.RemoteSystem.IsInteractive;
				}
			   
			}
			catch(Exception e)
			{
                TraceLog.WriteException(e);
			}
		}

		void DisplayStatusData(Object oStatusXml)
		{
			try
			{

				// Connectivity is worked out before the XML check, so the offline flag and toolbar
				// update even when no status arrived.
				bool rConnected = InstrumentGlobals<IRemotePDA>.IsOnline(InstrumentID);
                bool offline = !rConnected;
				Offline = offline; 
				toolbar.SetOffline("PDA",offline);
                bool online = !offline;

				if (oStatusXml != null)
				{
					String xml=(String)oStatusXml;
				
					XmlDocument xmlDoc = new XmlDocument();

					xmlDoc.LoadXml(xml); 
					PDARoot = xmlDoc.DocumentElement; 
					// If an expected element is missing, the indexer gives null and InnerText
					// throws; the catch below logs it and the rest of this update is skipped.
					lampStateFromXml = PDARoot["Lamp"].InnerText;

					// Any lamp text other than the three localized lighting, warmup and on strings
					// counts as off.
					isLampOn = ( ( lampStateFromXml == Resources.GetString("LampState_Lighting") )
						||( lampStateFromXml == Resources.GetString("LampState_Warmup") ) )
						|| ( lampStateFromXml == Resources.GetString("LampState_On") );

					String STATE_INITIALIZING = 
						Resources.GetICSEnumeration("tSystemState","SystemStateInitializing_0"); 
					
					bool initializing = (PDARoot["State"].InnerText == STATE_INITIALIZING ); 

					bool useExcl = PDARoot["IsExclusive"].InnerText == "true" ; 
					
					// When exclusive use applies, the form is Exclusive only while the instrument
					// is not held exclusively, and Activate is enabled only while it is held and
					// not initializing.
					if (useExcl)
					{
						Exclusive = !InstrumentGlobals<IRemotePDA>.IsExclusive(InstrumentID); 
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !initializing && InstrumentGlobals<IRemotePDA>.IsExclusive(InstrumentID)); 
					}
					else
					{
						Exclusive =  true;  // All other with Exclusive true won't be able to take the Activate button.
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !initializing ); 
					}

					pdaTopForm.SetPDALeds(this, xmlDoc, powerLed, lampLed);
					PDAGlobals.SetLampControl(toolbar, offline, PDARoot, InstrumentID);
					// Example: online with exclusive use and not interactive gives false; online
					// without exclusive use gives true whatever the interactive state.
					bool allowComponentInteractivity = online && (isInteractive || !useExcl);
					toolbar.EnableButton(ConsoleToolBar.ToolButton.Runhold, allowComponentInteractivity); 
					

					// Image index 1 shows that exclusive control is held; 0 shows that it is not.
					toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ActivateSchematic, InstrumentGlobals<IRemotePDA>.IsExclusive(InstrumentID) ? 1 : 0 ); 

					// Runs after the block above and sets the same Exclusive flag and Activate
					// button, so these values, which also require being online, are the ones that
					// remain.
					String BOOLEAN_TRUE = Resources.GetICSEnumeration("gBoolean","BooleanTrue_1C"); 
					if (PDARoot["IsExclusive"].InnerText == BOOLEAN_TRUE)
					{
						Exclusive = !InstrumentGlobals<IRemotePDA>.IsExclusive(InstrumentID); 
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !Offline && !initializing && InstrumentGlobals<IRemotePDA>.IsExclusive(InstrumentID)); 
					}
					else
					{
						Exclusive = true;
						toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !Offline && !initializing ); 
					}

					lampSerialNumber.Text = Resources.GetString("PDASchematic_SerialNumber") + PDARoot["LampSerialNumber"].InnerText ; 
					// Parsed with invariant culture and shown with one decimal in the current
					// culture: "1234.56" becomes "1234.6" (or "1234,6"), followed by the hours
					// suffix.
					lampHours.Text = Convert.ToSingle(PDARoot["LampHours"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)
						.ToString("F1", System.Globalization.NumberFormatInfo.CurrentInfo) 
						+ Resources.GetString("PDASchematic_Hours") ; 
					
					bool support = false;
					// A failed compatibility lookup leaves support false, so the flow cell labels
					// are not updated.
					try
					{
						support = PDAGlobals.Compat(iRemotePDA.Name).SupportsFlowCellMemDevice;
					}
					catch{}

					if (support)
					{
						bool hasFlowCellID = Convert.ToBoolean(PDARoot["HasFlowCellID"].InnerText); 
						flowCellSerialNum.Text = hasFlowCellID ? Resources.GetString("PDASchematic_SerialNumber")+ 
							PDARoot["FlowCellSerialNumberStr"].InnerText : String.Empty; 
						if (hasFlowCellID)
						{
							string fctAsciiStr = PDARoot["FlowCellType"].InnerText;
							// A non-numeric value throws here; codes 1 to 14 pick a resource
							// string, so "3" looks up "FlowCell_Type_3". Any other code shows the
							// device's own type text.
							int fcType = Convert.ToInt16(fctAsciiStr); 

							if (1 <= fcType && fcType < 15)
							{
								string resourceStr = "FlowCell_Type_" + fctAsciiStr; 
								flowCellType.Text = Resources.GetString(resourceStr); 									
							}
							else
							{
								flowCellType.Text = PDARoot["FlowCellTypeStr"].InnerText;
							}


						}
						else
						{
							flowCellType.Text = string.Empty; 
						}

					}

					String NONE_0 = Resources.GetICSEnumeration("tFilterPosition","FilterPositionNone_0"); 
					String filterPos = PDARoot["FilterPosition"].InnerText; 

					// The "none" filter enumeration value is replaced by the localized no-filter
					// text; every other position is shown raw.
					filterPosition.Text = filterPos == NONE_0 ? Resources.GetString("PDASchematic_NoFilter") : filterPos; 
					sampleRate.Text = PDARoot["ActualSamplingRate"].InnerText + Resources.GetString("PDASchematic_Hz");
					exposureTime.Text = PDARoot["ActualExposureTime"].InnerText + Resources.GetString("PDASchematic_msec");
					// The wavelength values are shown as received, with only the nm suffix added.
					wavelength1.Text = PDARoot["Lambda1"].InnerText + Resources.GetString("PDASchematic_nm");
					wavelength2.Text = PDARoot["Lambda512"].InnerText +  Resources.GetString("PDASchematic_nm");
				}
				else
					pdaTopForm.SetPDALeds(this, null, powerLed, lampLed);


			}
			catch(Exception e)
			{
                TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// Saves the current help context through the ref fields, then points F1 at this form's
		/// control-panel topic.
		/// </summary>
		private void PDASchematicForm_Activated(object sender, System.EventArgs e)
		{
			if (!initialized)
			{
				initialized = true;
			}
			realtimeThread.EnableUpdates = true;
			F1HelpFilter.GetHelpID(ref filename ,ref keyword);
			F1HelpFilter.SetHelpID(Identity.Info(),this,"HelpID_ControlPanel");
		}

		private void PDASchematicForm_Deactivate(object sender, System.EventArgs e)
		{
			// Stops updates first, then releases any interactive control, and finally restores the
			// default help topic.
			realtimeThread.EnableUpdates = false;
			ReleaseAndReset(); 
	
			F1HelpFilter.SetDefaultHelpID();
		}

		private void ledPanelDetail_Click(object sender, System.EventArgs e)
		{
		}

		private void leakDetectorStateDetail_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Adds the common toolbar to the PDA schematic form
		/// </summary>
		/// <param name="f"> The pda schematic form </param>
		/// <returns> The common toolbar attached to the pda schematic form</returns>
		public ConsoleToolBar AddToolbar(Form f)
		{
			ConsoleToolBar t;
			// The Xe system type gets no ReturnHome button; the other types add it after a
			// separator.
			if (Globals.systemStyle.Type == AcquitySettings.SystemTypes.Xe)
			{
				t = new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[]{ 
																					  ConsoleToolBar.ToolButton.StopFlow,  
																					  ConsoleToolBar.ToolButton.Separator,  
																					  ConsoleToolBar.ToolButton.SetLamp
																				  });
			}
			else
			{
                t = new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[]{ 
																					 ConsoleToolBar.ToolButton.StopFlow,  
																					 ConsoleToolBar.ToolButton.Separator,  
																					 ConsoleToolBar.ToolButton.SetLamp,  
																					 ConsoleToolBar.ToolButton.Separator,  
																					 ConsoleToolBar.ToolButton.ReturnHome
																				 } );					
			}

			// Keeps the toolbar's own width but stretches it to the form's full height.
			t.Size = new Size(t.Width, this.Height);
			f.Controls.Add(t);
			
			t.SetButtonTag(ConsoleToolBar.ToolButton.SetLamp, "PDA_SetLamp");
			t.SetButtonTooltip(ConsoleToolBar.ToolButton.SetLamp, Resources.GetString("PDASystemLampButton"));


			t.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));  
			t.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));  

			t.SetButtonDelegate(ConsoleToolBar.ToolButton.SetLamp, new ConsoleToolBar.ToolButtonDelegate(OnSetLamp));  

			t.SetButtonDelegate(ConsoleToolBar.ToolButton.ActivateSchematic, new ConsoleToolBar.ToolButtonDelegate(ActivateSchematic_Click));
						 
			return t;
		}		

		/// <summary>
		/// Acts only while this console holds interactive control: it releases control, resets the
		/// PDA, and then tells the user.
		/// </summary>
		private void ReleaseAndReset()
		{
		
			// If in control of the instrument, give it up
			if (Globals.s_IRemote.RemoteSystem.IsInteractive)
			{
				Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
				iRemotePDA.ResetPDA(); 
			
				AcquityMessageBox.Show(
					Resources.GetString("PDASchematic_ExitPrompt"), 
					Resources.GetString("PDASchematic_ExitCaption"), 
					MessageBoxButtons.OK,
					AcquityMessageBox.MessageType.Notification); 
			}



		}

		/// <summary>
		/// Toggles interactive control: releases and resets if it is held, otherwise requests it.
		/// </summary>
		private void ActivateSchematic_Click(object sender, System.EventArgs e)
		{
			// Toggle: release control if interactive, otherwise request it
			if (Globals.s_IRemote.RemoteSystem.IsInteractive)
				ReleaseAndReset(); 
			else
				Globals.s_IRemote.RemoteSystem.RequestInteractive();

		} 

		/// <summary>
		/// Hides the three flow cell controls unless the detector supports the memory device; a
		/// failed lookup, such as a null interface, also hides them.
		/// </summary>
		private void PDASchematicForm_Load(object sender, System.EventArgs e)
		{
		bool support = false;
			try
			{
				support = PDAGlobals.Compat(iRemotePDA.Name).SupportsFlowCellMemDevice;
			}
			catch{}

			if (!support)
			{
				flowCellSerialNum.Visible = false; 
				flowCellType.Visible = false; 
				flowCellDetail.Visible = false; 
			}
		}

		private void flowCellDetail_Click(object sender, System.EventArgs e)
		{
			// Builds a two-line popup from the last parsed status, showing path length in mm units
			// and volume in µL units.
			string lUn = Resources.GetString("PDASchematic_LengthUnits");
			string vUn = Resources.GetString("PDASchematic_VolumeUnits");				
							

			ShowDetail(true, 0, 
				Resources.GetString("PDASchematic_PathLengthPrefix") + 
				 PDARoot["FlowCellPathLengthMM"].InnerText + " " + 
				 lUn + "\n" + 
				 Resources.GetString("PDASchematic_VolumePrefix") + 
				 PDARoot["FlowCellVolumeUL"].InnerText + " " + 
				 vUn + "\n");

		}

		
		/// <summary>
		/// The size only matters when the popup is first created. An open popup is hidden first,
		/// and the new one is centred on the mouse: a 200x100 popup with the mouse at (500,400) is
		/// placed at (400,350).
		/// </summary>
		private void ShowDetail(bool doShow, int size,  String detail)
		{
			if (info == null) 
				info = new ComponentInfo(true,size);
				
			if (info.Visible) 
				info.Hide(); 
			
			if (doShow)
			{
				Point p = new Point(Control.MousePosition.X,Control.MousePosition.Y);
				p.Offset(-info.Width/2,-info.Height/2); 
				info.Location = p; 
				info.SetText(detail);
				info.Display(true);
			}
		}

		private void OnSetLamp(object sender, System.EventArgs e)
		{
			// Sends the lamp state from the last status display, so the command reflects the most
			// recently seen state.
			PDAGlobals.SetLamp(iRemotePDA, isLampOn); 
		}

		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			// Replace the color of the picture box with the Standard 01 background color of its container
			// This should be done before cropping in case the picture needs to be cropped in the future

			System.Drawing.Bitmap bm = (System.Drawing.Bitmap)pictureBox1.Image;
            // Two remaps: the colour of the image's top-right pixel becomes the Standard01
            // background, and the flat Manual colour becomes the Composite colour.
            ColorMap[] colorMap = new ColorMap[2];
            for (int i = 0; i < colorMap.Length; i++) colorMap[i] = new ColorMap();

			//Copy the transparent colour of the picture box
            colorMap[0].OldColor = bm.GetPixel(bm.Width - 1, 0);

            //And change to the standard color of its container
            colorMap[0].NewColor = ConsoleStyles.GetColor(BackgroundStyleType.Standard01);

			//Specify yellow backdrop colour to be replaced
            colorMap[1].OldColor = ConsoleStyles.GetColor(BackgroundStyleType.Manual, ConsoleFacadeType.Flat);
   
            //With the background colour
            colorMap[1].NewColor = ConsoleStyles.GetColor(BackgroundStyleType.Composite);

            ImageAttributes attr = new ImageAttributes();
            attr.SetRemapTable(colorMap);

            // The whole bitmap is stretched into the picture box bounds while the remap table is
            // applied.
            e.Graphics.DrawImage(bm, new Rectangle(0, 0, pictureBox1.Width, pictureBox1.Height),
                    0, 0, bm.Width, bm.Height, GraphicsUnit.Pixel, attr);

		}

	}
}
