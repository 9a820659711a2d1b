/*
 * Shows a sample organizer as an interactive schematic. It draws the shelves, the shuttle X, Y and
 * Z sensors, temperature and pneumatics, and lets the user move axes, the plate latch and the
 * unload valve, or transfer plates, through the remote sample manager interface. A RealtimeThread
 * polls that interface for a status hashtable in realtimeThread_RealTimeThreadEvent.
 * realtimeThread_DisplayStatusDataEvent then parses the XML, updates LEDs, images and readouts,
 * and calls RevealConfiguration, which maps plate rows onto the shelf labels and the shelfData
 * entries. The click handlers read shelfData, shelfClickEnable and the labels afterwards.
 * Exclusive control taken from the toolbar decides which shelves are clickable, and it is released
 * whenever the form is deactivated. A scan runs on a BackgroundWorker that waits on the parent
 * form's isConfiguring and isScanning flags and rereads the configuration when it finishes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// Keeps this form out of COM type exposure; the class is only used from managed code.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SOSchematicForm : ConsoleForm
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private ConsoleLabel ShuttleX;
		private ConsoleLabel ShuttleY;
		private ConsoleLabel Z;
		private ConsoleLabel label1;
		private ConsoleLabel label2;
		private ConsoleLabel label3;
		private System.Windows.Forms.PictureBox doorOpenState;
		private System.Windows.Forms.PictureBox plateOverTravel;
		private ConsoleGroupBox groupBox1;
		private ConsoleLabel label6;
		private ConsoleLabel label7;
		private ConsoleLabel label8;
		private ConsoleLabel label9;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel consoleLabel4;
		private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
		/// <summary>
		/// Last column temperature set point read from the status XML, kept as raw text.
		/// </summary>
		private string columnTempSetPoint="";
		/// <summary>
		/// Set both by each status update and by the polling loop in Z_Click, which needs it true
		/// before the Z dialog opens.
		/// </summary>
		private bool yIsHome = false;
		/// <summary>
		/// Plate number shown beside each of the 21 shelf rows, or 0 for a hidden row, filled by
		/// RevealConfiguration and handed to SOZForm.
		/// </summary>
		private int[] shelfAssignments;
		/// <summary>
		/// Makes the one-time setup in SOSchematicForm_Activated run only on the first activation.
		/// </summary>
		private bool initialized = false;
		private ElveZa.Remote.IRemoteSM iRemoteSM;
		private ConsoleLabel elevTempBox;
		private ConsoleLabel elevTempSetBox;
		private ConsoleStatusLED ledXAway;
		private ConsoleStatusLED ledZAway;
		private ConsoleStatusLED ledXHome;
		private ConsoleStatusLED ledZHome;
		private ConsoleStatusLED ledYHome;
		private ConsoleStatusLED ledYAway;
		private RealtimeThread realtimeThread;
		public ConsoleToolBar toolbar;
		private System.Drawing.Bitmap doorOpenBm;
		private System.Drawing.Bitmap doorClosedBm;
		private System.Drawing.Bitmap overTravelInactiveBm;
		private System.Drawing.Bitmap overTravelDetectedBm;
		/// <summary>
		/// The 21 clickable number labels built by AddPositionLabels; index i sits at yLabel[i] and
		/// starts with the text i+2.
		/// </summary>
		private ConsoleLabel[] labels;
		private ConsoleLabel xTransferTimeAway;
		private ConsoleLabel xTransferTimeHome;
		private ConsoleLabel yTransferTimeAway;
		private ConsoleLabel yTransferTimeHome;
		private ConsoleLabel shelf22;
		private ConsoleLabel shelf14;
		private ConsoleLabel shelf15;
		private ConsoleLabel shelf16;
		private ConsoleLabel shelf17;
		private ConsoleLabel shelf18;
		private ConsoleLabel shelf19;
		private ConsoleLabel shelf20;
		private ConsoleLabel shelf21;
		/// <summary>
		/// Vertical pixel position for each of the 21 shelf rows; which table is used depends on
		/// the layout chosen in the constructor.
		/// </summary>
		private int[] yLabel;
		private ConsoleLabel shelf3;
		private ConsoleLabel shelf4;
		private ConsoleLabel shelf5;
		private ConsoleLabel shelf6;
		private ConsoleLabel shelf7;
		private ConsoleLabel shelf8;
		private ConsoleLabel shelf9;
		private ConsoleLabel shelf10;
		private ConsoleLabel shelf11;
		private ConsoleLabel shelf12;
		private ConsoleLabel shelf13;
		private ConsoleLabel shelf2;
		/// <summary>
		/// Per-shelf geometry and plate details, indexed by logical shelf from
		/// SampleOrganizerTopForm.ToLogicalIndex and sized to shelfCount when it is created.
		/// </summary>
		private WElevShelfData[] shelfData;
		/// <summary>
		/// The designer shelf rectangles shelf2..shelf22, found by name in the constructor, so
		/// index i holds shelfN with N = i + 2.
		/// </summary>
		private System.Windows.Forms.Label[] shelves;
		/// <summary>
		/// Shelf clicks only act when this flag is set; SetPlateClick sets it and the shelf click
		/// handlers read it.
		/// </summary>
		private bool[] shelfClickEnable;
		/// <summary>
		/// Plate number now in the autosampler (ElevPlateNumInAS1), 0 when none;
		/// RevealConfiguration compares it with each shelf's plate.
		/// </summary>
		private int shuttlePlate = 0;
		private string smConfigXML;
		private string configurationXML="";
		private ConsoleLabel heaterCoolerPower;
		private string plateStatusXML="";
		private string stateText="";
		/// <summary>
		/// Plate height above which a shelf counts as holding a plate; at or below it the shelf is
		/// drawn empty and cannot be clicked.
		/// </summary>
		private const float MinPlateHeight = (float)0.1;

		private SampleOrganizerTopForm parent;
		private ConsolePanel ledPanel;
		private ConsoleLabel lampState;
		private ConsoleLabel power;
		internal ConsoleStatusLED powerLed;
		internal  ConsoleStatusLED statusLed;
		/// <summary>
		/// True while the status State equals the initializing enumeration; it blocks clicks
		/// through IsScanning and blanks the leak rate.
		/// </summary>
		private bool isInitializing;
		/// <summary>
		/// Set when this form requests exclusive control and cleared in ReleaseAndReset; together
		/// with isSMExclusive it gates the scan button and menu items.
		/// </summary>
		private bool myExclusive;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private System.Windows.Forms.PictureBox powerSupplyState;
		private System.Windows.Forms.PictureBox ledPanelDetail;
		/// <summary>
		/// Mirrors IsExclusive from the last status XML, meaning some client holds exclusive
		/// control of the sample manager.
		/// </summary>
		private bool isSMExclusive;
		/// <summary>
		/// Root of the last parsed status XML, kept so ledPanelDetail_Click can read the power
		/// supply value between updates.
		/// </summary>
		private XmlNode autoRoot;
		private ComponentInfo info;

		/// <summary>
		/// Chooses the larger layout with extra pneumatic, latch and sensor controls; set once from
		/// IsCPSO and false if that call throws.
		/// </summary>
		private bool isCPSO;
		private ConsoleLabel plateLatchLabel;
		private ConsoleLabel plateLatchTimeHome;
		private ConsoleLabel plateLatchTimeAway;
		private Image plateSensorActiveBm;
		private Image plateSensorInactiveBm;
		private Image shelfSensorActiveBm;
		private Image shelfSensorInactiveBm;
		private System.Windows.Forms.PictureBox plateSensorImg;
		private System.Windows.Forms.PictureBox schematicPicture;
		private ConsoleLabel dumpValve;
		private ConsoleLabel leakRateBox;
		private ConsoleLabel pressureBox;
		private ConsoleLabel labelDumpValve;
		private ConsoleLabel labelLeakRate;
		private System.Windows.Forms.PictureBox pressurePicture;
		private ConsoleLabel labelPneumatics;
		private System.Windows.Forms.PictureBox ThermometerImage;
		private ConsoleLabel PlateLatch;
		private ConsoleStatusLED LEDPlateLatchDown;
		private ConsoleStatusLED LEDPlateLatchUp;
		private ConsoleLabel consoleLabel5;
		private System.Windows.Forms.ToolTip statusToolTip;
		private ConsoleLabel labelLeakRateExceeded;
		private System.Windows.Forms.PictureBox shelfSensorImg;
		/// <summary>
		/// True while this form's scan worker has been started; it is paired with
		/// scanBackgroundWorker.IsBusy in every busy test.
		/// </summary>
		private bool scanThread;
		private System.ComponentModel.BackgroundWorker scanBackgroundWorker;
		private string filename;
		private string keyword;
		private string chmfilename;
		/// <summary>
		/// Starts at 22 to size shelfData, then RevealConfiguration overwrites it with ShelfCount
		/// from the plate configuration.
		/// </summary>
		private int shelfCount = 22;
		/// <summary>
		/// Size given to every shelf rectangle whenever RevealConfiguration redraws it.
		/// </summary>
		private System.Drawing.Size defaultPlateSize = new System.Drawing.Size(108, 14);
		/// <summary>
		/// Static, so each status update on any instance overwrites the threshold with
		/// PneumaticLeakRateThreshold from the XML.
		/// </summary>
		private static float pneumaticLeakRateThreshold = 10.0f;

		/// <summary>
		/// Parameterless form used when only the designer layout is needed; no remote link or
		/// polling thread is set up, so it is not meant for live use.
		/// </summary>
		public SOSchematicForm()
		{
			try
			{
				InitializeComponent();
			}
            catch (Exception e)
            {
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// Builds the live form for one remote sample manager. It must fill yLabel before CPSOInit
		/// and AddPositionLabels, because the labels and shelves are placed from it. Any exception
		/// is logged and the half-built form is still returned.
		/// </summary>
		public SOSchematicForm(ElveZa.Remote.IRemoteSM iRemote, SampleOrganizerTopForm soTopForm )
		{
			try
			{
				iRemoteSM = iRemote;
				parent = soTopForm;
				try
				{
					// A failure of the remote call falls back to the standard layout instead of
					// aborting construction.
					isCPSO = iRemoteSM.IsCPSO();
				}
				catch
				{
					isCPSO = false;
				}
				// One entry per displayed shelf row; rows are shelf numbers 2 to 22.
				yLabel = new int[21];

				InitializeComponent();

				//Place Shelves
				if (!isCPSO)
				{
					yLabel[0] = 449;
					yLabel[1] = 434;
					yLabel[2] = 419;
					yLabel[3] = 403;
					yLabel[4] = 387;
					yLabel[5] = 372;
					yLabel[6] = 308;
					yLabel[7] = 292;
					yLabel[8] = 277;
					yLabel[9] = 261;
					yLabel[10] = 245;
					yLabel[11] = 229;
					yLabel[12] = 213;
					yLabel[13] = 198;
					yLabel[14] = 182;
					yLabel[15] = 166;
					yLabel[16] = 151;
					yLabel[17] = 135;
					yLabel[18] = 119;
					yLabel[19] = 103;
					yLabel[20] = 88;
				}
				else //small interactive image
				{
					// In this layout rows 5, 6 and 7 share y = 307, so those three shelves are
					// drawn on top of each other.
					yLabel[0] = 447;
					yLabel[1] = 429;
					yLabel[2] = 410;
					yLabel[3] = 392;
					yLabel[4] = 374;
					yLabel[5] = 307;
					yLabel[6] = 307;
					yLabel[7] = 307;
					yLabel[8] = 290;
					yLabel[9] = 273;
					yLabel[10] = 257;
					yLabel[11] = 240;
					yLabel[12] = 223;
					yLabel[13] = 206;
					yLabel[14] = 190;
					yLabel[15] = 173;
					yLabel[16] = 156;
					yLabel[17] = 139;
					yLabel[18] = 123;
					yLabel[19] = 106;
					yLabel[20] = 90;
				}

				// Always creates scanBackgroundWorker, so scanning works in both layouts, then
				// reveals the extra controls only for the larger layout.
				CPSOInit();

				// Must follow the yLabel assignment, since each label's Y position comes from
				// yLabel[i].
				AddPositionLabels();

				elevTempBox.Units = Resources.GetString("SO_DegreeCelcius");
				heaterCoolerPower.Units = Resources.GetString("SO_PercentPower");

				doorOpenBm = CoreSampleOrganizer.DoorOpen;
				doorClosedBm = CoreSampleOrganizer.DoorClosed;
				overTravelDetectedBm = CoreSampleOrganizer.OverTravelDetected;
				overTravelInactiveBm = CoreSampleOrganizer.OverTravelInactive;
				// Sensor images exist only in the larger layout; a failed load is logged and
				// leaves those bitmaps null.
				if (isCPSO)
				{
					try
					{
						plateSensorActiveBm = CoreSampleOrganizer.PlateSensorActive;
						plateSensorInactiveBm = CoreSampleOrganizer.PlateSensorInactive;
						shelfSensorActiveBm = CoreSampleOrganizer.ShelfSensorActive;
						shelfSensorInactiveBm = CoreSampleOrganizer.ShelfSensorInactive;
					}
					catch (Exception ee)
					{
						TraceLog.WriteException(ee,"Error in SMSchematicForm.ctor. CPSO Load images failure.");
					}
				}

				topMenu = AddMenu(this);

				// The toolbar takes the form's full height and gets handlers for four buttons;
				// ReturnHome gets no delegate here.
				toolbar=new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[] {
					ConsoleToolBar.ToolButton.StopFlow,
					ConsoleToolBar.ToolButton.ReturnHome,
					ConsoleToolBar.ToolButton.ScanSampleOrganizer,
					ConsoleToolBar.ToolButton.ActivateSchematic,
					ConsoleToolBar.ToolButton.Exit });
				this.toolbar.Size = new Size(this.toolbar.Width, this.Height);
				this.Controls.Add(toolbar);

				toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow,new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
				toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.Exit,new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
				toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ScanSampleOrganizer,new ConsoleToolBar.ToolButtonDelegate(this.ScanSampleOrganizer_Click));
				toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ActivateSchematic,new ConsoleToolBar.ToolButtonDelegate(ActivateSchematic_ButtonClick));

				ConsoleStyles.ChangeBackground(this,BackgroundStyleType.GroupControlEditable);
				ConsoleStyles.ChangeBackground(topMenu,BackgroundStyleType.GroupControlEditable);
				ConsoleStyles.ChangeBackground(schematicPicture,BackgroundStyleType.GroupControlEditable);
				ConsoleStyles.ChangeFont(topMenu,FontStyleType.AcquityApplicationMenu);

				// Starts every row as unassigned until RevealConfiguration reads the plate
				// configuration.
				shelfAssignments = new int[21];
				for (int i=0; i<21;i++)
				{
					shelfAssignments[i]=0;
				}

				// The array is declared as Label but holds the designer ConsoleLabels; every shelf
				// starts not clickable.
				shelves = new ConsoleLabel[21];
				shelfClickEnable = new bool[21];
				for (int i = 0; i < 21; i++)
				{
					shelfClickEnable[i]=false;
					// Index i maps to the designer name "shelf" + (i+2); for example i = 0 finds
					// shelf2 and i = 20 finds shelf22.
					string shelfname = "shelf" + Convert.ToString(i+2);
					foreach (Control control in this.Controls)
					{
						if (control.Name == shelfname)
						{
							shelves[i] = control as System.Windows.Forms.Label;
							shelves[i].Click += new System.EventHandler(this.ShelfRectangle_Click);
							// Moves each rectangle one pixel below its row, which lines it up with
							// the matching number label at yLabel[i].
							shelves[i].Location = new System.Drawing.Point(shelves[i].Location.X, yLabel[i]+1);
							break;
						}
					}
				}
				// Starts at 1, so shelves[0] (shelf2) gets no hover handlers or Tag; shelves[i]
				// gets Tag i+1, for example shelf3 gets Tag 2, which the hover handler uses as a
				// shelfData index.
				for (int i=1;i<21;i++)
				{
					shelves[i].MouseLeave  +=new System.EventHandler(this.platePosition_MouseLeave);
					shelves[i].MouseHover += new System.EventHandler(this.platePosition_MouseHover);
					shelves[i].Tag = Convert.ToInt32(i+1);
				}

				shelfData = new WElevShelfData[shelfCount];

				// The polling thread raises RealTimeThreadEvent to fetch status and
				// DisplayStatusDataEvent to show it; updates stay off until the form is activated.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.DisplayStatusDataEvent +=  new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent +=  new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);


			}
			catch (Exception e)
			{
				TraceLog.WriteException(e, "Error in SMSchematicForm.ctor");
			}

		}


		/// <summary>
		/// Switches the form to the larger schematic: swaps the background image, shows the hidden
		/// pneumatic, latch, valve and sensor controls, and moves the temperature group down 105
		/// pixels to fit the new picture. Errors are logged and leave the standard layout partly
		/// changed.
		/// </summary>
		private void CPSOInit()
		{
			// Created before the layout check so IsScanning and StartScanWorker never see a null
			// worker in either layout.
			this.scanBackgroundWorker = new System.ComponentModel.BackgroundWorker();

			if (!isCPSO)
			{
				return;
			}
			try
			{
				this.schematicPicture.Image = CoreSampleOrganizer.CPSOSchematic;

				this.powerSupplyState.Visible = true;
				this.powerSupplyState.BringToFront();

				this.ledPanelDetail.Visible = true;
				this.ledPanelDetail.BringToFront();

				this.labelLeakRate.Visible = true;
				this.leakRateBox.Visible = true;
				this.leakRateBox.BringToFront();

				this.PlateLatch.Visible = true;
				this.LEDPlateLatchUp.Visible = true;
				this.LEDPlateLatchDown.Visible = true;

				this.labelDumpValve.Visible = true;
				this.dumpValve.Visible = true;

				this.plateLatchLabel.Visible = true;
				this.plateLatchTimeAway.Visible = true;
				this.plateLatchTimeHome.Visible = true;
				this.plateSensorImg.Visible = true;
				this.shelfSensorImg.Visible = true;

				//move odd shapes
				this.elevTempBox.Location = new System.Drawing.Point(this.elevTempBox.Location.X, this.elevTempBox.Location.Y+105);
				this.ThermometerImage.Location = new System.Drawing.Point(this.ThermometerImage.Location.X, this.ThermometerImage.Location.Y+105);
				this.elevTempSetBox.Location = new System.Drawing.Point(this.elevTempSetBox.Location.X, this.elevTempSetBox.Location.Y+105);
				this.heaterCoolerPower.Location = new System.Drawing.Point(this.heaterCoolerPower.Location.X, this.heaterCoolerPower.Location.Y+105);
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e, "Cannot load interactive image");
			}

		}



		/// <summary>
		/// Stops updates and detaches both thread handlers before the base dispose, so no callback
		/// reaches disposed controls; any exception is swallowed so disposal always completes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				realtimeThread.EnableUpdates = false;

				// Removing a newly created delegate works because delegates compare equal by
				// target and method.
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
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Designer-built layout: creates every control, applies localized resource settings and
		/// adds them to the form. The shelf rectangles must keep the names shelf2..shelf22 for the
		/// constructor's lookup, and the controls for the larger layout start hidden until CPSOInit
		/// shows them.
		/// </summary>
		private void InitializeComponent()
		{

			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SOSchematicForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ShuttleX = new ConsoleLabel();
			this.ShuttleY = new ConsoleLabel();
			this.Z = new ConsoleLabel();
			this.ledXAway = new ConsoleStatusLED();
			this.ledZAway = new ConsoleStatusLED();
			this.ledXHome = new ConsoleStatusLED();
			this.ledZHome = new ConsoleStatusLED();
			this.ledYHome = new ConsoleStatusLED();
			this.ledYAway = new ConsoleStatusLED();
			this.label1 = new ConsoleLabel();
			this.label2 = new ConsoleLabel();
			this.label3 = new ConsoleLabel();
			this.elevTempBox = new ConsoleLabel();
			this.elevTempSetBox = new ConsoleLabel();
			this.doorOpenState = new System.Windows.Forms.PictureBox();
			this.plateOverTravel = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new ConsoleGroupBox();
			this.plateLatchTimeHome = new ConsoleLabel();
			this.plateLatchTimeAway = new ConsoleLabel();
			this.plateLatchLabel = new ConsoleLabel();
			this.yTransferTimeHome = new ConsoleLabel();
			this.yTransferTimeAway = new ConsoleLabel();
			this.xTransferTimeHome = new ConsoleLabel();
			this.label9 = new ConsoleLabel();
			this.label8 = new ConsoleLabel();
			this.label7 = new ConsoleLabel();
			this.label6 = new ConsoleLabel();
			this.xTransferTimeAway = new ConsoleLabel();
			this.consoleLabel4 = new ConsoleLabel();
			this.consoleLabel3 = new ConsoleLabel();
			this.consoleLabel2 = new ConsoleLabel();
			this.consoleLabel1 = new ConsoleLabel();
			this.heaterCoolerPower = new ConsoleLabel();
			this.shelf22 = new ConsoleLabel();
			this.shelf3 = new ConsoleLabel();
			this.shelf4 = new ConsoleLabel();
			this.shelf5 = new ConsoleLabel();
			this.shelf6 = new ConsoleLabel();
			this.shelf7 = new ConsoleLabel();
			this.shelf8 = new ConsoleLabel();
			this.shelf9 = new ConsoleLabel();
			this.shelf10 = new ConsoleLabel();
			this.shelf11 = new ConsoleLabel();
			this.shelf12 = new ConsoleLabel();
			this.shelf13 = new ConsoleLabel();
			this.shelf14 = new ConsoleLabel();
			this.shelf15 = new ConsoleLabel();
			this.shelf16 = new ConsoleLabel();
			this.shelf17 = new ConsoleLabel();
			this.shelf18 = new ConsoleLabel();
			this.shelf19 = new ConsoleLabel();
			this.shelf20 = new ConsoleLabel();
			this.shelf21 = new ConsoleLabel();
			this.shelf2 = new ConsoleLabel();
			this.ledPanel = new ConsolePanel();
			this.lampState = new ConsoleLabel();
			this.power = new ConsoleLabel();
			this.powerLed = new ConsoleStatusLED();
			this.statusLed = new ConsoleStatusLED();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.powerSupplyState = new System.Windows.Forms.PictureBox();
			this.ledPanelDetail = new System.Windows.Forms.PictureBox();
			this.plateSensorImg = new System.Windows.Forms.PictureBox();
			this.shelfSensorImg = new System.Windows.Forms.PictureBox();
			this.schematicPicture = new System.Windows.Forms.PictureBox();
			this.dumpValve = new ConsoleLabel();
			this.leakRateBox = new ConsoleLabel();
			this.pressureBox = new ConsoleLabel();
			this.labelDumpValve = new ConsoleLabel();
			this.labelLeakRate = new ConsoleLabel();
			this.pressurePicture = new System.Windows.Forms.PictureBox();
			this.labelPneumatics = new ConsoleLabel();
			this.ThermometerImage = new System.Windows.Forms.PictureBox();
			this.PlateLatch = new ConsoleLabel();
			this.LEDPlateLatchDown = new ConsoleStatusLED();
			this.LEDPlateLatchUp = new ConsoleStatusLED();
			this.consoleLabel5 = new ConsoleLabel();
			this.statusToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.labelLeakRateExceeded = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.ShuttleX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShuttleY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Z)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledXAway)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledZAway)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledXHome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledZHome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledYHome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledYAway)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.elevTempBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.elevTempSetBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doorOpenState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.plateOverTravel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.plateLatchTimeHome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.plateLatchTimeAway)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.plateLatchLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yTransferTimeHome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yTransferTimeAway)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xTransferTimeHome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xTransferTimeAway)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heaterCoolerPower)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lampState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanelDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.plateSensorImg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shelfSensorImg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.schematicPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dumpValve)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leakRateBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelDumpValve)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelLeakRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressurePicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelPneumatics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ThermometerImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PlateLatch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LEDPlateLatchDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LEDPlateLatchUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelLeakRateExceeded)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			// 
			// ShuttleX
			// 
			this.ShuttleX.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.ShuttleX.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.ShuttleX.ConsoleFontStyle = FontStyleType.AcquityUserInputData;
			this.ShuttleX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShuttleX.DecimalPlaces = -1;
			this.ShuttleX.Exclusive = false;
			this.ShuttleX.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
			this.ShuttleX.ForeColor = System.Drawing.Color.Blue;
			this.ShuttleX.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ShuttleX, "ShuttleX");
			this.ShuttleX.Name = "ShuttleX";
			this.ShuttleX.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.ShuttleX.Offline = false;
			this.ShuttleX.TabIndex = 161;
			this.ShuttleX.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ShuttleX.WordWrap = false;
			this.ShuttleX.Click += new System.EventHandler(this.ShuttleX_Click);
			// 
			// ShuttleY
			// 
			this.ShuttleY.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.ShuttleY.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.ShuttleY.ConsoleFontStyle = FontStyleType.AcquityUserInputData;
			this.ShuttleY.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ShuttleY.DecimalPlaces = -1;
			this.ShuttleY.Exclusive = false;
			this.ShuttleY.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
			this.ShuttleY.ForeColor = System.Drawing.Color.Blue;
			this.ShuttleY.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ShuttleY, "ShuttleY");
			this.ShuttleY.Name = "ShuttleY";
			this.ShuttleY.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.ShuttleY.Offline = false;
			this.ShuttleY.TabIndex = 162;
			this.ShuttleY.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ShuttleY.WordWrap = false;
			this.ShuttleY.Click += new System.EventHandler(this.ShuttleY_Click);
			// 
			// Z
			// 
			this.Z.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.Z.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.Z.ConsoleFontStyle = FontStyleType.AcquityUserInputData;
			this.Z.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Z.DecimalPlaces = -1;
			this.Z.Exclusive = false;
			this.Z.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
			this.Z.ForeColor = System.Drawing.Color.Blue;
			this.Z.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.Z, "Z");
			this.Z.Name = "Z";
			this.Z.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.Z.Offline = false;
			this.Z.TabIndex = 163;
			this.Z.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.Z.WordWrap = false;
			this.Z.Click += new System.EventHandler(this.Z_Click);
			// 
			// ledXAway
			// 
			this.ledXAway.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(232)), ((System.Byte)(240)));
			resources.ApplyResources(this.ledXAway, "ledXAway");
			this.ledXAway.Mode = LED.Mode.Off;
			this.ledXAway.Name = "ledXAway";
			this.ledXAway.TabIndex = 325;
			// 
			// ledZAway
			// 
			this.ledZAway.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			resources.ApplyResources(this.ledZAway, "ledZAway");
			this.ledZAway.Mode = LED.Mode.Off;
			this.ledZAway.Name = "ledZAway";
			this.ledZAway.TabIndex = 326;
			// 
			// ledXHome
			// 
			this.ledXHome.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			resources.ApplyResources(this.ledXHome, "ledXHome");
			this.ledXHome.Mode = LED.Mode.Off;
			this.ledXHome.Name = "ledXHome";
			this.ledXHome.TabIndex = 327;
			// 
			// ledZHome
			// 
			this.ledZHome.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			resources.ApplyResources(this.ledZHome, "ledZHome");
			this.ledZHome.Mode = LED.Mode.Off;
			this.ledZHome.Name = "ledZHome";
			this.ledZHome.TabIndex = 328;
			// 
			// ledYHome
			// 
			this.ledYHome.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			resources.ApplyResources(this.ledYHome, "ledYHome");
			this.ledYHome.Mode = LED.Mode.Off;
			this.ledYHome.Name = "ledYHome";
			this.ledYHome.TabIndex = 329;
			// 
			// ledYAway
			// 
			this.ledYAway.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			resources.ApplyResources(this.ledYAway, "ledYAway");
			this.ledYAway.Mode = LED.Mode.Off;
			this.ledYAway.Name = "ledYAway";
			this.ledYAway.TabIndex = 330;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.label1.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.label1.ConsoleFontStyle = FontStyleType.AcquityControlLabels;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			this.label1.Font = new System.Drawing.Font("Arial", 8.25F);
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.label1.Offline = false;
			this.label1.TabIndex = 352;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label1.WordWrap = false;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.label2.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.label2.ConsoleFontStyle = FontStyleType.AcquityControlLabels;
			this.label2.DecimalPlaces = -1;
			this.label2.Exclusive = false;
			this.label2.Font = new System.Drawing.Font("Arial", 8.25F);
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.label2.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.label2.Offline = false;
			this.label2.TabIndex = 353;
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.WordWrap = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.label3.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.label3.ConsoleFontStyle = FontStyleType.AcquityControlLabels;
			this.label3.DecimalPlaces = -1;
			this.label3.Exclusive = false;
			this.label3.Font = new System.Drawing.Font("Arial", 8.25F);
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.label3.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.label3.Offline = false;
			this.label3.TabIndex = 354;
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.label3.WordWrap = false;
			// 
			// elevTempBox
			// 
			this.elevTempBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.elevTempBox.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.elevTempBox.ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
			this.elevTempBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.elevTempBox.DecimalPlaces = -1;
			this.elevTempBox.Exclusive = false;
			this.elevTempBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.elevTempBox.ForeColor = System.Drawing.Color.Navy;
			this.elevTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.elevTempBox, "elevTempBox");
			this.elevTempBox.Name = "elevTempBox";
			this.elevTempBox.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.elevTempBox.Offline = false;
			this.elevTempBox.TabIndex = 356;
			this.elevTempBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.elevTempBox.WordWrap = false;
			// 
			// elevTempSetBox
			// 
			this.elevTempSetBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.elevTempSetBox.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.elevTempSetBox.ConsoleFontStyle = FontStyleType.AcquityUserInputData;
			this.elevTempSetBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.elevTempSetBox.DecimalPlaces = 1;
			this.elevTempSetBox.Exclusive = false;
			this.elevTempSetBox.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
			this.elevTempSetBox.ForeColor = System.Drawing.Color.Blue;
			this.elevTempSetBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.elevTempSetBox, "elevTempSetBox");
			this.elevTempSetBox.Name = "elevTempSetBox";
			this.elevTempSetBox.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.elevTempSetBox.Offline = false;
			this.elevTempSetBox.TabIndex = 355;
			this.elevTempSetBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.elevTempSetBox.WordWrap = false;
			this.elevTempSetBox.Click += new System.EventHandler(this.elevTempSetBox_Click);
			// 
			// doorOpenState
			// 
			this.doorOpenState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.doorOpenState.Image = ((System.Drawing.Image)(resources.GetObject("doorOpenState.Image")));
			this.doorOpenState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.doorOpenState, "doorOpenState");
			this.doorOpenState.Name = "doorOpenState";
			this.doorOpenState.TabIndex = 358;
			this.doorOpenState.TabStop = false;
            this.statusToolTip.SetToolTip(this.doorOpenState, "Door Sensor");
			// 
			// plateOverTravel
			// 
			this.plateOverTravel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.plateOverTravel.Image = ((System.Drawing.Image)(resources.GetObject("plateOverTravel.Image")));
			this.plateOverTravel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.plateOverTravel, "plateOverTravel");
			this.plateOverTravel.Name = "plateOverTravel";
			this.plateOverTravel.TabIndex = 359;
			this.plateOverTravel.TabStop = false;
            this.statusToolTip.SetToolTip(this.plateOverTravel, "Over Travel Sensor");
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.groupBox1.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.groupBox1.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.groupBox1.Controls.Add(this.plateLatchTimeHome);
			this.groupBox1.Controls.Add(this.plateLatchTimeAway);
			this.groupBox1.Controls.Add(this.plateLatchLabel);
			this.groupBox1.Controls.Add(this.yTransferTimeHome);
			this.groupBox1.Controls.Add(this.yTransferTimeAway);
			this.groupBox1.Controls.Add(this.xTransferTimeHome);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.xTransferTimeAway);
			this.groupBox1.Exclusive = false;
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupBox1.ForeColor = System.Drawing.Color.SlateGray;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Offline = false;
			this.groupBox1.TabIndex = 360;
			this.groupBox1.TabStop = false;
			this.groupBox1.ToolTip = "";
			// 
			// plateLatchTimeHome
			// 
			this.plateLatchTimeHome.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.plateLatchTimeHome.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.plateLatchTimeHome.ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
			this.plateLatchTimeHome.Cursor = System.Windows.Forms.Cursors.Default;
			this.plateLatchTimeHome.DecimalPlaces = 3;
			this.plateLatchTimeHome.Exclusive = false;
			this.plateLatchTimeHome.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.plateLatchTimeHome.ForeColor = System.Drawing.Color.Navy;
			this.plateLatchTimeHome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.plateLatchTimeHome, "plateLatchTimeHome");
			this.plateLatchTimeHome.Name = "plateLatchTimeHome";
			this.plateLatchTimeHome.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.plateLatchTimeHome.Offline = false;
			this.plateLatchTimeHome.TabIndex = 370;
			this.plateLatchTimeHome.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.plateLatchTimeHome.Visible = false;
			this.plateLatchTimeHome.WordWrap = false;
			// 
			// plateLatchTimeAway
			// 
			this.plateLatchTimeAway.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.plateLatchTimeAway.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.plateLatchTimeAway.ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
			this.plateLatchTimeAway.Cursor = System.Windows.Forms.Cursors.Default;
			this.plateLatchTimeAway.DecimalPlaces = 3;
			this.plateLatchTimeAway.Exclusive = false;
			this.plateLatchTimeAway.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.plateLatchTimeAway.ForeColor = System.Drawing.Color.Navy;
			this.plateLatchTimeAway.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.plateLatchTimeAway, "plateLatchTimeAway");
			this.plateLatchTimeAway.Name = "plateLatchTimeAway";
			this.plateLatchTimeAway.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.plateLatchTimeAway.Offline = false;
			this.plateLatchTimeAway.TabIndex = 369;
			this.plateLatchTimeAway.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.plateLatchTimeAway.Visible = false;
			this.plateLatchTimeAway.WordWrap = false;
			// 
			// plateLatchLabel
			// 
			this.plateLatchLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.plateLatchLabel.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.plateLatchLabel.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.plateLatchLabel.DecimalPlaces = -1;
			this.plateLatchLabel.Exclusive = false;
			this.plateLatchLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.plateLatchLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.plateLatchLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.plateLatchLabel, "plateLatchLabel");
			this.plateLatchLabel.Name = "plateLatchLabel";
			this.plateLatchLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.plateLatchLabel.Offline = false;
			this.plateLatchLabel.TabIndex = 368;
			this.plateLatchLabel.Visible = false;
			this.plateLatchLabel.WordWrap = false;
			// 
			// yTransferTimeHome
			// 
			this.yTransferTimeHome.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.yTransferTimeHome.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.yTransferTimeHome.ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
			this.yTransferTimeHome.Cursor = System.Windows.Forms.Cursors.Default;
			this.yTransferTimeHome.DecimalPlaces = 3;
			this.yTransferTimeHome.Exclusive = false;
			this.yTransferTimeHome.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.yTransferTimeHome.ForeColor = System.Drawing.Color.Navy;
			this.yTransferTimeHome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.yTransferTimeHome, "yTransferTimeHome");
			this.yTransferTimeHome.Name = "yTransferTimeHome";
			this.yTransferTimeHome.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.yTransferTimeHome.Offline = false;
			this.yTransferTimeHome.TabIndex = 367;
			this.yTransferTimeHome.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.yTransferTimeHome.WordWrap = false;
			// 
			// yTransferTimeAway
			// 
			this.yTransferTimeAway.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.yTransferTimeAway.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.yTransferTimeAway.ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
			this.yTransferTimeAway.Cursor = System.Windows.Forms.Cursors.Default;
			this.yTransferTimeAway.DecimalPlaces = 3;
			this.yTransferTimeAway.Exclusive = false;
			this.yTransferTimeAway.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.yTransferTimeAway.ForeColor = System.Drawing.Color.Navy;
			this.yTransferTimeAway.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.yTransferTimeAway, "yTransferTimeAway");
			this.yTransferTimeAway.Name = "yTransferTimeAway";
			this.yTransferTimeAway.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.yTransferTimeAway.Offline = false;
			this.yTransferTimeAway.TabIndex = 366;
			this.yTransferTimeAway.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.yTransferTimeAway.WordWrap = false;
			// 
			// xTransferTimeHome
			// 
			this.xTransferTimeHome.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.xTransferTimeHome.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.xTransferTimeHome.ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
			this.xTransferTimeHome.Cursor = System.Windows.Forms.Cursors.Default;
			this.xTransferTimeHome.DecimalPlaces = 3;
			this.xTransferTimeHome.Exclusive = false;
			this.xTransferTimeHome.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.xTransferTimeHome.ForeColor = System.Drawing.Color.Navy;
			this.xTransferTimeHome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.xTransferTimeHome, "xTransferTimeHome");
			this.xTransferTimeHome.Name = "xTransferTimeHome";
			this.xTransferTimeHome.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.xTransferTimeHome.Offline = false;
			this.xTransferTimeHome.TabIndex = 365;
			this.xTransferTimeHome.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.xTransferTimeHome.WordWrap = false;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label9.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.label9.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.label9.DecimalPlaces = -1;
			this.label9.Exclusive = false;
			this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label9.ForeColor = System.Drawing.Color.SlateGray;
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.label9.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.label9.Offline = false;
			this.label9.TabIndex = 3;
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.label9.WordWrap = false;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label8.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.label8.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.label8.DecimalPlaces = -1;
			this.label8.Exclusive = false;
			this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label8.ForeColor = System.Drawing.Color.SlateGray;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			this.label8.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.label8.Offline = false;
			this.label8.TabIndex = 2;
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.label8.WordWrap = false;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label7.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.label7.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.label7.DecimalPlaces = -1;
			this.label7.Exclusive = false;
			this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label7.ForeColor = System.Drawing.Color.SlateGray;
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this.label7.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.label7.Offline = false;
			this.label7.TabIndex = 1;
			this.label7.WordWrap = false;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label6.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.label6.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.label6.DecimalPlaces = -1;
			this.label6.Exclusive = false;
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label6.ForeColor = System.Drawing.Color.SlateGray;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this.label6.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.label6.Offline = false;
			this.label6.TabIndex = 0;
			this.label6.WordWrap = false;
			// 
			// xTransferTimeAway
			// 
			this.xTransferTimeAway.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.xTransferTimeAway.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.xTransferTimeAway.ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
			this.xTransferTimeAway.Cursor = System.Windows.Forms.Cursors.Default;
			this.xTransferTimeAway.DecimalPlaces = 3;
			this.xTransferTimeAway.Exclusive = false;
			this.xTransferTimeAway.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.xTransferTimeAway.ForeColor = System.Drawing.Color.Navy;
			this.xTransferTimeAway.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.xTransferTimeAway, "xTransferTimeAway");
			this.xTransferTimeAway.Name = "xTransferTimeAway";
			this.xTransferTimeAway.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.xTransferTimeAway.Offline = false;
			this.xTransferTimeAway.TabIndex = 364;
			this.xTransferTimeAway.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.xTransferTimeAway.WordWrap = false;
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.BackColor = System.Drawing.Color.GreenYellow;
			this.consoleLabel4.ConsoleBackStyle = BackgroundStyleType.Drag;
			this.consoleLabel4.ConsoleFontStyle = FontStyleType.None;
			this.consoleLabel4.DecimalPlaces = 2;
			this.consoleLabel4.Exclusive = false;
			this.consoleLabel4.Font = new System.Drawing.Font("Courier New", 12F);
			this.consoleLabel4.ForeColor = System.Drawing.Color.Red;
			this.consoleLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.TabIndex = 7;
			this.consoleLabel4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.consoleLabel4.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.GreenYellow;
			this.consoleLabel3.ConsoleBackStyle = BackgroundStyleType.Drag;
			this.consoleLabel3.ConsoleFontStyle = FontStyleType.None;
			this.consoleLabel3.DecimalPlaces = 2;
			this.consoleLabel3.Exclusive = false;
			this.consoleLabel3.Font = new System.Drawing.Font("Courier New", 12F);
			this.consoleLabel3.ForeColor = System.Drawing.Color.Red;
			this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.TabIndex = 6;
			this.consoleLabel3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.GreenYellow;
			this.consoleLabel2.ConsoleBackStyle = BackgroundStyleType.Drag;
			this.consoleLabel2.ConsoleFontStyle = FontStyleType.None;
			this.consoleLabel2.DecimalPlaces = 2;
			this.consoleLabel2.Exclusive = false;
			this.consoleLabel2.Font = new System.Drawing.Font("Courier New", 12F);
			this.consoleLabel2.ForeColor = System.Drawing.Color.Red;
			this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.TabIndex = 5;
			this.consoleLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.consoleLabel2.WordWrap = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.GreenYellow;
			this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.Drag;
			this.consoleLabel1.ConsoleFontStyle = FontStyleType.None;
			this.consoleLabel1.DecimalPlaces = 2;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Courier New", 12F);
			this.consoleLabel1.ForeColor = System.Drawing.Color.Red;
			this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.TabIndex = 4;
			this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.consoleLabel1.WordWrap = false;
			// 
			// heaterCoolerPower
			// 
			this.heaterCoolerPower.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.heaterCoolerPower.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.heaterCoolerPower.ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
			this.heaterCoolerPower.Cursor = System.Windows.Forms.Cursors.Default;
			this.heaterCoolerPower.DecimalPlaces = -1;
			this.heaterCoolerPower.Exclusive = false;
			this.heaterCoolerPower.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.heaterCoolerPower.ForeColor = System.Drawing.Color.Navy;
			this.heaterCoolerPower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.heaterCoolerPower, "heaterCoolerPower");
			this.heaterCoolerPower.Name = "heaterCoolerPower";
			this.heaterCoolerPower.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.heaterCoolerPower.Offline = false;
			this.heaterCoolerPower.TabIndex = 363;
			this.heaterCoolerPower.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.heaterCoolerPower.WordWrap = false;
			// 
			// shelf22
			// 
			this.shelf22.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf22.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf22.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf22.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf22.DecimalPlaces = -1;
			this.shelf22.Exclusive = false;
			this.shelf22.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf22.ForeColor = System.Drawing.Color.Navy;
			this.shelf22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf22, "shelf22");
			this.shelf22.Name = "shelf22";
			this.shelf22.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf22.Offline = false;
			this.shelf22.TabIndex = 364;
			this.shelf22.WordWrap = false;
			// 
			// shelf3
			// 
			this.shelf3.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf3.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf3.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf3.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf3.DecimalPlaces = -1;
			this.shelf3.Exclusive = false;
			this.shelf3.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf3.ForeColor = System.Drawing.Color.Navy;
			this.shelf3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf3, "shelf3");
			this.shelf3.Name = "shelf3";
			this.shelf3.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf3.Offline = false;
			this.shelf3.TabIndex = 365;
			this.shelf3.WordWrap = false;
			// 
			// shelf4
			// 
			this.shelf4.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf4.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf4.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf4.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf4.DecimalPlaces = -1;
			this.shelf4.Exclusive = false;
			this.shelf4.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf4.ForeColor = System.Drawing.Color.Navy;
			this.shelf4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf4, "shelf4");
			this.shelf4.Name = "shelf4";
			this.shelf4.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf4.Offline = false;
			this.shelf4.TabIndex = 366;
			this.shelf4.WordWrap = false;
			// 
			// shelf5
			// 
			this.shelf5.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf5.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf5.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf5.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf5.DecimalPlaces = -1;
			this.shelf5.Exclusive = false;
			this.shelf5.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf5.ForeColor = System.Drawing.Color.Navy;
			this.shelf5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf5, "shelf5");
			this.shelf5.Name = "shelf5";
			this.shelf5.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf5.Offline = false;
			this.shelf5.TabIndex = 367;
			this.shelf5.WordWrap = false;
			// 
			// shelf6
			// 
			this.shelf6.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf6.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf6.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf6.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf6.DecimalPlaces = -1;
			this.shelf6.Exclusive = false;
			this.shelf6.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf6.ForeColor = System.Drawing.Color.Navy;
			this.shelf6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf6, "shelf6");
			this.shelf6.Name = "shelf6";
			this.shelf6.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf6.Offline = false;
			this.shelf6.TabIndex = 368;
			this.shelf6.WordWrap = false;
			// 
			// shelf7
			// 
			this.shelf7.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf7.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf7.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf7.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf7.DecimalPlaces = -1;
			this.shelf7.Exclusive = false;
			this.shelf7.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf7.ForeColor = System.Drawing.Color.Navy;
			this.shelf7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf7, "shelf7");
			this.shelf7.Name = "shelf7";
			this.shelf7.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf7.Offline = false;
			this.shelf7.TabIndex = 369;
			this.shelf7.WordWrap = false;
			// 
			// shelf8
			// 
			this.shelf8.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf8.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf8.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf8.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf8.DecimalPlaces = -1;
			this.shelf8.Exclusive = false;
			this.shelf8.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf8.ForeColor = System.Drawing.Color.Navy;
			this.shelf8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf8, "shelf8");
			this.shelf8.Name = "shelf8";
			this.shelf8.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf8.Offline = false;
			this.shelf8.TabIndex = 370;
			this.shelf8.WordWrap = false;
			// 
			// shelf9
			// 
			this.shelf9.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf9.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf9.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf9.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf9.DecimalPlaces = -1;
			this.shelf9.Exclusive = false;
			this.shelf9.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf9.ForeColor = System.Drawing.Color.Navy;
			this.shelf9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf9, "shelf9");
			this.shelf9.Name = "shelf9";
			this.shelf9.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf9.Offline = false;
			this.shelf9.TabIndex = 371;
			this.shelf9.WordWrap = false;
			// 
			// shelf10
			// 
			this.shelf10.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf10.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf10.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf10.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf10.DecimalPlaces = -1;
			this.shelf10.Exclusive = false;
			this.shelf10.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf10.ForeColor = System.Drawing.Color.Navy;
			this.shelf10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf10, "shelf10");
			this.shelf10.Name = "shelf10";
			this.shelf10.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf10.Offline = false;
			this.shelf10.TabIndex = 372;
			this.shelf10.WordWrap = false;
			// 
			// shelf11
			// 
			this.shelf11.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf11.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf11.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf11.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf11.DecimalPlaces = -1;
			this.shelf11.Exclusive = false;
			this.shelf11.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf11.ForeColor = System.Drawing.Color.Navy;
			this.shelf11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf11, "shelf11");
			this.shelf11.Name = "shelf11";
			this.shelf11.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf11.Offline = false;
			this.shelf11.TabIndex = 373;
			this.shelf11.WordWrap = false;
			// 
			// shelf12
			// 
			this.shelf12.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf12.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf12.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf12.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf12.DecimalPlaces = -1;
			this.shelf12.Exclusive = false;
			this.shelf12.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf12.ForeColor = System.Drawing.Color.Navy;
			this.shelf12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf12, "shelf12");
			this.shelf12.Name = "shelf12";
			this.shelf12.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf12.Offline = false;
			this.shelf12.TabIndex = 374;
			this.shelf12.WordWrap = false;
			// 
			// shelf13
			// 
			this.shelf13.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf13.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf13.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf13.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf13.DecimalPlaces = -1;
			this.shelf13.Exclusive = false;
			this.shelf13.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf13.ForeColor = System.Drawing.Color.Navy;
			this.shelf13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf13, "shelf13");
			this.shelf13.Name = "shelf13";
			this.shelf13.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf13.Offline = false;
			this.shelf13.TabIndex = 375;
			this.shelf13.WordWrap = false;
			// 
			// shelf14
			// 
			this.shelf14.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf14.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf14.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf14.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf14.DecimalPlaces = -1;
			this.shelf14.Exclusive = false;
			this.shelf14.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf14.ForeColor = System.Drawing.Color.Navy;
			this.shelf14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf14, "shelf14");
			this.shelf14.Name = "shelf14";
			this.shelf14.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf14.Offline = false;
			this.shelf14.TabIndex = 376;
			this.shelf14.WordWrap = false;
			// 
			// shelf15
			// 
			this.shelf15.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf15.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf15.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf15.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf15.DecimalPlaces = -1;
			this.shelf15.Exclusive = false;
			this.shelf15.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf15.ForeColor = System.Drawing.Color.Navy;
			this.shelf15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf15, "shelf15");
			this.shelf15.Name = "shelf15";
			this.shelf15.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf15.Offline = false;
			this.shelf15.TabIndex = 377;
			this.shelf15.WordWrap = false;
			// 
			// shelf16
			// 
			this.shelf16.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf16.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf16.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf16.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf16.DecimalPlaces = -1;
			this.shelf16.Exclusive = false;
			this.shelf16.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf16.ForeColor = System.Drawing.Color.Navy;
			this.shelf16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf16, "shelf16");
			this.shelf16.Name = "shelf16";
			this.shelf16.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf16.Offline = false;
			this.shelf16.TabIndex = 378;
			this.shelf16.WordWrap = false;
			// 
			// shelf17
			// 
			this.shelf17.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf17.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf17.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf17.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf17.DecimalPlaces = -1;
			this.shelf17.Exclusive = false;
			this.shelf17.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf17.ForeColor = System.Drawing.Color.Navy;
			this.shelf17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf17, "shelf17");
			this.shelf17.Name = "shelf17";
			this.shelf17.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf17.Offline = false;
			this.shelf17.TabIndex = 379;
			this.shelf17.WordWrap = false;
			// 
			// shelf18
			// 
			this.shelf18.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf18.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf18.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf18.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf18.DecimalPlaces = -1;
			this.shelf18.Exclusive = false;
			this.shelf18.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf18.ForeColor = System.Drawing.Color.Navy;
			this.shelf18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf18, "shelf18");
			this.shelf18.Name = "shelf18";
			this.shelf18.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf18.Offline = false;
			this.shelf18.TabIndex = 380;
			this.shelf18.WordWrap = false;
			// 
			// shelf19
			// 
			this.shelf19.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf19.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf19.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf19.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf19.DecimalPlaces = -1;
			this.shelf19.Exclusive = false;
			this.shelf19.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf19.ForeColor = System.Drawing.Color.Navy;
			this.shelf19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf19, "shelf19");
			this.shelf19.Name = "shelf19";
			this.shelf19.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf19.Offline = false;
			this.shelf19.TabIndex = 381;
			this.shelf19.WordWrap = false;
			// 
			// shelf20
			// 
			this.shelf20.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf20.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf20.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf20.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf20.DecimalPlaces = -1;
			this.shelf20.Exclusive = false;
			this.shelf20.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf20.ForeColor = System.Drawing.Color.Navy;
			this.shelf20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf20, "shelf20");
			this.shelf20.Name = "shelf20";
			this.shelf20.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf20.Offline = false;
			this.shelf20.TabIndex = 382;
			this.shelf20.WordWrap = false;
			// 
			// shelf21
			// 
			this.shelf21.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf21.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf21.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf21.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf21.DecimalPlaces = -1;
			this.shelf21.Exclusive = false;
			this.shelf21.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf21.ForeColor = System.Drawing.Color.Navy;
			this.shelf21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf21, "shelf21");
			this.shelf21.Name = "shelf21";
			this.shelf21.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf21.Offline = false;
			this.shelf21.TabIndex = 383;
			this.shelf21.WordWrap = false;
			// 
			// shelf2
			// 
			this.shelf2.BackColor = System.Drawing.Color.LightSlateGray;
			this.shelf2.ConsoleBackStyle = BackgroundStyleType.LabelControl;
			this.shelf2.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.shelf2.Cursor = System.Windows.Forms.Cursors.Default;
			this.shelf2.DecimalPlaces = -1;
			this.shelf2.Exclusive = false;
			this.shelf2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.shelf2.ForeColor = System.Drawing.Color.Navy;
			this.shelf2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelf2, "shelf2");
			this.shelf2.Name = "shelf2";
			this.shelf2.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.shelf2.Offline = false;
			this.shelf2.TabIndex = 384;
			this.shelf2.WordWrap = false;
			// 
			// ledPanel
			// 
			this.ledPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ledPanel.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.ledPanel.ConsoleFontStyle = FontStyleType.None;
			this.ledPanel.Controls.Add(this.lampState);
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
			this.ledPanel.TabIndex = 385;
			// 
			// lampState
			// 
			this.lampState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.lampState.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.lampState.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.lampState.DecimalPlaces = -1;
			this.lampState.Exclusive = false;
			this.lampState.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lampState.ForeColor = System.Drawing.Color.Navy;
			this.lampState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.lampState, "lampState");
			this.lampState.Name = "lampState";
			this.lampState.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.lampState.Offline = false;
			this.lampState.TabIndex = 67;
			this.lampState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lampState.WordWrap = false;
			// 
			// power
			// 
			this.power.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.power.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.power.ConsoleFontStyle = FontStyleType.AcquityHelpText;
			this.power.DecimalPlaces = -1;
			this.power.Exclusive = false;
			this.power.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.power.ForeColor = System.Drawing.Color.Navy;
			this.power.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.power, "power");
			this.power.Name = "power";
			this.power.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.power.Offline = false;
			this.power.TabIndex = 74;
			this.power.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.power.WordWrap = false;
			// 
			// powerLed
			// 
			resources.ApplyResources(this.powerLed, "powerLed");
			this.powerLed.Mode = LED.Mode.Off;
			this.powerLed.Name = "powerLed";
			this.powerLed.TabIndex = 168;
			// 
			// statusLed
			// 
			resources.ApplyResources(this.statusLed, "statusLed");
			this.statusLed.Mode = LED.Mode.Off;
			this.statusLed.Name = "statusLed";
			this.statusLed.TabIndex = 168;
			// 
			// powerSupplyState
			// 
			this.powerSupplyState.Image = ((System.Drawing.Image)(resources.GetObject("powerSupplyState.Image")));
			this.powerSupplyState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.powerSupplyState, "powerSupplyState");
			this.powerSupplyState.Name = "powerSupplyState";
			this.powerSupplyState.TabIndex = 387;
			this.powerSupplyState.TabStop = false;
            this.statusToolTip.SetToolTip(this.powerSupplyState, "Power Supply");
			this.powerSupplyState.Visible = false;
			// 
			// ledPanelDetail
			// 
			this.ledPanelDetail.BackColor = System.Drawing.Color.Transparent;
			this.ledPanelDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ledPanelDetail.Image = ((System.Drawing.Image)(resources.GetObject("ledPanelDetail.Image")));
			this.ledPanelDetail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ledPanelDetail, "ledPanelDetail");
			this.ledPanelDetail.Name = "ledPanelDetail";
			this.ledPanelDetail.TabIndex = 386;
			this.ledPanelDetail.TabStop = false;
			this.ledPanelDetail.Visible = false;
			this.ledPanelDetail.Click += new System.EventHandler(this.ledPanelDetail_Click);
			// 
			// plateSensorImg
			// 
			this.plateSensorImg.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.plateSensorImg.Image = CoreSampleOrganizer.PlateSensorInactive;
			this.plateSensorImg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.plateSensorImg, "plateSensorImg");
			this.plateSensorImg.Name = "plateSensorImg";
			this.plateSensorImg.TabIndex = 394;
			this.plateSensorImg.TabStop = false;
			this.statusToolTip.SetToolTip(this.plateSensorImg, "Plate Sensor");
			this.plateSensorImg.Visible = false;
			// 
			// shelfSensorImg
			// 
			this.shelfSensorImg.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.shelfSensorImg.Image = CoreSampleOrganizer.ShelfSensorInactive;
			this.shelfSensorImg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.shelfSensorImg, "shelfSensorImg");
			this.shelfSensorImg.Name = "shelfSensorImg";
			this.shelfSensorImg.TabIndex = 395;
			this.shelfSensorImg.TabStop = false;
			this.statusToolTip.SetToolTip(this.shelfSensorImg, "Shelf Sensor");
			this.shelfSensorImg.Visible = false;
			// 
			// schematicPicture
			// 
			this.schematicPicture.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.schematicPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.schematicPicture.Image = CoreSampleOrganizer.VistaElevatorSchematic;
			this.schematicPicture.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.schematicPicture, "schematicPicture");
			this.schematicPicture.Name = "schematicPicture";
			this.schematicPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.schematicPicture.TabIndex = 1;
			this.schematicPicture.TabStop = false;
			// 
			// dumpValve
			// 
			this.dumpValve.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.dumpValve.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.dumpValve.ConsoleFontStyle = FontStyleType.AcquityUserInputData;
			this.dumpValve.Cursor = System.Windows.Forms.Cursors.Hand;
			this.dumpValve.DecimalPlaces = -1;
			this.dumpValve.Exclusive = false;
			this.dumpValve.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
			this.dumpValve.ForeColor = System.Drawing.Color.Blue;
			this.dumpValve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.dumpValve, "dumpValve");
			this.dumpValve.Name = "dumpValve";
			this.dumpValve.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.dumpValve.Offline = false;
			this.dumpValve.TabIndex = 402;
			this.dumpValve.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.dumpValve.Visible = false;
			this.dumpValve.WordWrap = false;
			this.dumpValve.Click += new System.EventHandler(this.dumpValve_Click);
			// 
			// leakRateBox
			// 
			this.leakRateBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.leakRateBox.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.leakRateBox.ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
			this.leakRateBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.leakRateBox.DecimalPlaces = 1;
			this.leakRateBox.Exclusive = false;
			this.leakRateBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.leakRateBox.ForeColor = System.Drawing.Color.Navy;
			this.leakRateBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.leakRateBox, "leakRateBox");
			this.leakRateBox.Name = "leakRateBox";
			this.leakRateBox.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.leakRateBox.Offline = false;
			this.leakRateBox.TabIndex = 400;
			this.leakRateBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.leakRateBox.Visible = false;
			this.leakRateBox.WordWrap = false;
			// 
			// pressureBox
			// 
			this.pressureBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.pressureBox.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.pressureBox.ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
			this.pressureBox.DecimalPlaces = -1;
			this.pressureBox.Exclusive = false;
			this.pressureBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.pressureBox.ForeColor = System.Drawing.Color.Navy;
			this.pressureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.pressureBox, "pressureBox");
			this.pressureBox.Name = "pressureBox";
			this.pressureBox.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.pressureBox.Offline = false;
			this.pressureBox.TabIndex = 398;
			this.pressureBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.pressureBox.WordWrap = false;
			// 
			// labelDumpValve
			// 
			this.labelDumpValve.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.labelDumpValve.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.labelDumpValve.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.labelDumpValve.DecimalPlaces = -1;
			this.labelDumpValve.Exclusive = false;
			this.labelDumpValve.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelDumpValve.ForeColor = System.Drawing.Color.SlateGray;
			this.labelDumpValve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.labelDumpValve, "labelDumpValve");
			this.labelDumpValve.Name = "labelDumpValve";
			this.labelDumpValve.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.labelDumpValve.Offline = false;
			this.labelDumpValve.TabIndex = 401;
			this.labelDumpValve.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelDumpValve.Visible = false;
			this.labelDumpValve.WordWrap = false;
			// 
			// labelLeakRate
			// 
			this.labelLeakRate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.labelLeakRate.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.labelLeakRate.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.labelLeakRate.DecimalPlaces = -1;
			this.labelLeakRate.Exclusive = false;
			this.labelLeakRate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelLeakRate.ForeColor = System.Drawing.Color.SlateGray;
			this.labelLeakRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.labelLeakRate, "labelLeakRate");
			this.labelLeakRate.Name = "labelLeakRate";
			this.labelLeakRate.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.labelLeakRate.Offline = false;
			this.labelLeakRate.TabIndex = 399;
			this.labelLeakRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelLeakRate.Visible = false;
			this.labelLeakRate.WordWrap = false;
			// 
			// pressurePicture
			// 
			this.pressurePicture.Image = CoreSampleOrganizer.PressureGuage;
			resources.ApplyResources(this.pressurePicture, "pressurePicture");
			this.pressurePicture.Name = "pressurePicture";
			this.pressurePicture.TabIndex = 404;
			this.pressurePicture.TabStop = false;
			// 
			// labelPneumatics
			// 
			this.labelPneumatics.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.labelPneumatics.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.labelPneumatics.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.labelPneumatics.DecimalPlaces = -1;
			this.labelPneumatics.Exclusive = false;
			this.labelPneumatics.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelPneumatics.ForeColor = System.Drawing.Color.SlateGray;
			this.labelPneumatics.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.labelPneumatics, "labelPneumatics");
			this.labelPneumatics.Name = "labelPneumatics";
			this.labelPneumatics.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.labelPneumatics.Offline = false;
			this.labelPneumatics.TabIndex = 405;
			this.labelPneumatics.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPneumatics.WordWrap = false;
			// 
			// ThermometerImage
			// 
			this.ThermometerImage.Image = CoreSampleOrganizer.Thermometer;
			resources.ApplyResources(this.ThermometerImage, "ThermometerImage");
			this.ThermometerImage.Name = "ThermometerImage";
			this.ThermometerImage.TabIndex = 406;
			this.ThermometerImage.TabStop = false;
			// 
			// PlateLatch
			// 
			this.PlateLatch.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.PlateLatch.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
			this.PlateLatch.ConsoleFontStyle = FontStyleType.AcquityUserInputData;
			this.PlateLatch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PlateLatch.DecimalPlaces = -1;
			this.PlateLatch.Exclusive = false;
			this.PlateLatch.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
			this.PlateLatch.ForeColor = System.Drawing.Color.Blue;
			this.PlateLatch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.PlateLatch, "PlateLatch");
			this.PlateLatch.Name = "PlateLatch";
			this.PlateLatch.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.PlateLatch.Offline = false;
			this.PlateLatch.TabIndex = 409;
			this.PlateLatch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.PlateLatch.Visible = false;
			this.PlateLatch.WordWrap = false;
			this.PlateLatch.Click += new System.EventHandler(this.PlateLatch_Click);
			// 
			// LEDPlateLatchDown
			// 
			this.LEDPlateLatchDown.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(232)), ((System.Byte)(240)));
			resources.ApplyResources(this.LEDPlateLatchDown, "LEDPlateLatchDown");
			this.LEDPlateLatchDown.Mode = LED.Mode.Off;
			this.LEDPlateLatchDown.Name = "LEDPlateLatchDown";
			this.LEDPlateLatchDown.TabIndex = 408;
			this.LEDPlateLatchDown.Visible = false;
			// 
			// LEDPlateLatchUp
			// 
			this.LEDPlateLatchUp.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(232)), ((System.Byte)(240)));
			resources.ApplyResources(this.LEDPlateLatchUp, "LEDPlateLatchUp");
			this.LEDPlateLatchUp.Mode = LED.Mode.Off;
			this.LEDPlateLatchUp.Name = "LEDPlateLatchUp";
			this.LEDPlateLatchUp.TabIndex = 407;
			this.LEDPlateLatchUp.Visible = false;
			// 
			// consoleLabel5
			// 
			this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel5.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.consoleLabel5.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.consoleLabel5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.consoleLabel5.DecimalPlaces = -1;
			this.consoleLabel5.Exclusive = false;
			this.consoleLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel5.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.TabIndex = 410;
			this.consoleLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.consoleLabel5.WordWrap = false;
			// 
			// labelLeakRateExceeded
			// 
			this.labelLeakRateExceeded.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.labelLeakRateExceeded.ConsoleBackStyle = BackgroundStyleType.GroupControlEditable;
			this.labelLeakRateExceeded.ConsoleFontStyle = FontStyleType.AcquityGroupControlEditable;
			this.labelLeakRateExceeded.DecimalPlaces = -1;
			this.labelLeakRateExceeded.Exclusive = false;
			this.labelLeakRateExceeded.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelLeakRateExceeded.ForeColor = System.Drawing.Color.SlateGray;
			this.labelLeakRateExceeded.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.labelLeakRateExceeded, "labelLeakRateExceeded");
			this.labelLeakRateExceeded.Name = "labelLeakRateExceeded";
			this.labelLeakRateExceeded.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.labelLeakRateExceeded.Offline = false;
			this.labelLeakRateExceeded.TabIndex = 411;
			this.labelLeakRateExceeded.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelLeakRateExceeded.Visible = false;
			this.labelLeakRateExceeded.WordWrap = false;
			// 
			// SOSchematicForm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.consoleLabel5);
			this.Controls.Add(this.PlateLatch);
			this.Controls.Add(this.LEDPlateLatchDown);
			this.Controls.Add(this.LEDPlateLatchUp);
			this.Controls.Add(this.ThermometerImage);
			this.Controls.Add(this.labelPneumatics);
			this.Controls.Add(this.dumpValve);
			this.Controls.Add(this.leakRateBox);
			this.Controls.Add(this.pressureBox);
			this.Controls.Add(this.labelDumpValve);
			this.Controls.Add(this.labelLeakRate);
			this.Controls.Add(this.pressurePicture);
			this.Controls.Add(this.shelfSensorImg);
			this.Controls.Add(this.plateSensorImg);
			this.Controls.Add(this.powerSupplyState);
			this.Controls.Add(this.ledPanelDetail);
			this.Controls.Add(this.ledPanel);
			this.Controls.Add(this.shelf2);
			this.Controls.Add(this.shelf21);
			this.Controls.Add(this.shelf20);
			this.Controls.Add(this.shelf19);
			this.Controls.Add(this.shelf18);
			this.Controls.Add(this.shelf17);
			this.Controls.Add(this.shelf16);
			this.Controls.Add(this.shelf15);
			this.Controls.Add(this.shelf14);
			this.Controls.Add(this.shelf13);
			this.Controls.Add(this.shelf12);
			this.Controls.Add(this.shelf11);
			this.Controls.Add(this.shelf10);
			this.Controls.Add(this.shelf9);
			this.Controls.Add(this.shelf8);
			this.Controls.Add(this.shelf7);
			this.Controls.Add(this.shelf6);
			this.Controls.Add(this.shelf5);
			this.Controls.Add(this.shelf4);
			this.Controls.Add(this.shelf3);
			this.Controls.Add(this.shelf22);
			this.Controls.Add(this.heaterCoolerPower);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.plateOverTravel);
			this.Controls.Add(this.doorOpenState);
			this.Controls.Add(this.elevTempBox);
			this.Controls.Add(this.elevTempSetBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ledYAway);
			this.Controls.Add(this.ledYHome);
			this.Controls.Add(this.ledZHome);
			this.Controls.Add(this.ledXHome);
			this.Controls.Add(this.ledZAway);
			this.Controls.Add(this.ledXAway);
			this.Controls.Add(this.Z);
			this.Controls.Add(this.ShuttleY);
			this.Controls.Add(this.ShuttleX);
			this.Controls.Add(this.schematicPicture);
			this.Controls.Add(this.labelLeakRateExceeded);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.Name = "SOSchematicForm";
			this.Tag = "Elevator";
			this.TransparencyKey = System.Drawing.Color.White;
			this.Deactivate += new System.EventHandler(this.SOSchematicForm_Deactivate);
			this.Load += new System.EventHandler(this.SOSchematicForm_Load);
			this.Activated += new System.EventHandler(this.SOSchematicForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.ShuttleX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShuttleY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Z)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledXAway)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledZAway)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledXHome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledZHome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledYHome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledYAway)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.elevTempBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.elevTempSetBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.doorOpenState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.plateOverTravel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.plateLatchTimeHome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.plateLatchTimeAway)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.plateLatchLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yTransferTimeHome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yTransferTimeAway)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xTransferTimeHome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xTransferTimeAway)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heaterCoolerPower)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelf2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lampState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanelDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.plateSensorImg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shelfSensorImg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.schematicPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dumpValve)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leakRateBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelDumpValve)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelLeakRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressurePicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelPneumatics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ThermometerImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PlateLatch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LEDPlateLatchDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LEDPlateLatchUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelLeakRateExceeded)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Empty handler; clicking this menu item does nothing.
		/// </summary>
		private void elevatorControlMenuItem_Click(object sender, System.EventArgs e)
		{
  		}

		/// <summary>
		/// Opens the add-log-entry dialog without preselecting an instrument, unlike
		/// maintainAddLog_Click.
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			AddLogEntry fm = new AddLogEntry();
			fm.ShowDialog();
		}
		/// <summary>
		/// Lets the parent form build the menu so this form shares its menu definition.
		/// </summary>
		public override Crownwood.DotNetMagic.Menus.MenuControl AddMenu(System.Windows.Forms.Form f)
		{
			return parent.AddMenu(f);
		}
		/// <summary>
		/// Sends the transfer request: toward the autosampler it names the plate to fetch, and back
		/// to the organizer it sends no number, returning whatever plate is there.
		/// </summary>
		private void TransferPlate(int plateNumber, bool toAutosampler)
		{
			if (toAutosampler)
			{
				iRemoteSM.GetSampleOrganizerPlate(plateNumber);
			}
			else
			{
				iRemoteSM.PutSampleOrganizerPlate();
			}
		}

		/// <summary>
		/// Guards the motion commands. They are refused while any plate sits in the autosampler,
		/// and the user is told which plate to transfer first.
		/// </summary>
		private bool IsPlateInAutosampler()
		{
			string resultString = iRemoteSM.AutosamplerStatusXml;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(resultString);
			
			XmlNode element = doc.DocumentElement;

			// ElevPlateNumInAS1 holds the plate number in the autosampler; 0 means empty, so any
			// positive value blocks the move.
			int inAutosampler = Convert.ToInt32(element["ElevPlateNumInAS1"].InnerText);
			if (inAutosampler > 0)
			{
                AcquityMessageBox.Show(
                    string.Format(Resources.GetString("SO_PleaseTransferPlate"), inAutosampler), 
                    Resources.GetString("SO_Error"), 
                    MessageBoxButtons.OK, 
                    AcquityMessageBox.MessageType.Warning);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Handles clicks on the number labels, whose Tag is their 0-based row index. Only an
		/// enabled row acts. An empty autosampler offers to fetch this shelf's plate. A match
		/// between the autosampler plate and this label's number offers to return it. Any other
		/// autosampler plate does nothing.
		/// </summary>
		private void Shelf_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Label shelf = (Label)sender;
			int index = Convert.ToInt32(shelf.Tag);
			if (IsScanning())
			{
				return;
			}

			if (shelfClickEnable[index] == true)
			{
				
				string resultString = iRemoteSM.AutosamplerStatusXml;
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(resultString);
			
				XmlNode element = doc.DocumentElement;

				// Status is read fresh from the remote side instead of from shuttlePlate, so the
				// choice reflects the instrument at click time.
				int inAutosampler = Convert.ToInt32(element["ElevPlateNumInAS1"].InnerText);
			if (inAutosampler == 0)
			{
                if (AcquityMessageBox.Show(
                    string.Format(Resources.GetString("SO_TransferFromShelfToSM"), shelf.Text), 
                    Resources.GetString("SO_TransferToSampleManager"),
                    MessageBoxButtons.YesNo, 
                    AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
				{
					TransferPlate(Convert.ToInt32(shelf.Text), true);
				}
			}
			else if (inAutosampler == Convert.ToInt32(shelf.Text))
			{
                if (AcquityMessageBox.Show(
                    string.Format(Resources.GetString("SO_TransferFromSMToShelf"), shelf.Text), 
                    Resources.GetString("SO_TransferToShelf"),
                    MessageBoxButtons.YesNo, 
                    AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
				{
					TransferPlate(Convert.ToInt32(shelf.Text), false);
				}
			}
			}
		}

		/// <summary>
		/// Turns a click on a shelf rectangle into a click on its number label; "shelf5" gives
		/// index 3 and calls Shelf_Click with labels[3].
		/// </summary>
		private void ShelfRectangle_Click(object sender, System.EventArgs e)
		{
			string name = ((System.Windows.Forms.Label)sender).Name.Substring(5);
			int index = Convert.ToInt32(name)-2;
			if (shelfClickEnable[index] == true)
			{
			//Transfer plate
				Shelf_Click(labels[index],e);
			}
		}

		/// <summary>
		/// Moves the shuttle X axis after the user picks a sensor. Option 2 (Setting 1) maps to
		/// Home and option 1 to Away; it does nothing while scanning or while a plate is in the
		/// autosampler.
		/// </summary>
		private void ShuttleX_Click(object sender, System.EventArgs e)
		{
			if (IsScanning())
			{
				return;
			}
			if (IsPlateInAutosampler())
			{
				return;
			}
			RadioParameterForm fm = new RadioParameterForm(Identity.Info(), "HelpID_SO_ModifyingSettings");
			fm.Text = Resources.GetString("SO_ShuttleXMotor");
			fm.Prompt = Resources.GetString("SO_MoveXMotor_Prompt");
			fm.Option1 = Resources.GetString("SO_ToSampleOrganizerSensor");
			fm.Option2 = Resources.GetString("SO_ToSampleManagerSensor");
			fm.Setting = 0;
			if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				ElveZa.Remote.SampleOrganizerSensor value;

				if (fm.Setting == 1)
				{
					value = ElveZa.Remote.SampleOrganizerSensor.Home;
				}
				else
				{
					value = ElveZa.Remote.SampleOrganizerSensor.Away;
				}
				iRemoteSM.MoveSampleOrganizerAxis(ElveZa.Remote.SampleOrganizerAxis.XAxis, value);
			}
		}

		/// <summary>
		/// Moves the shuttle Y axis; here the first option (Setting 0) maps to Home and the second
		/// to Away, the reverse of the X dialog.
		/// </summary>
		private void ShuttleY_Click(object sender, System.EventArgs e)
		{
			if (IsScanning())
			{
				return;
			}
			if (IsPlateInAutosampler())
			{
				return;
			}
			RadioParameterForm fm = new RadioParameterForm(Identity.Info(), "HelpID_SO_ModifyingSettings");
			fm.Text = Resources.GetString("SO_ShuttleYMotor");
			fm.Prompt = Resources.GetString("SO_MoveYMotor_Prompt");
			fm.Option1 = Resources.GetString("SO_ToFrontSensor");
			fm.Option2 = Resources.GetString("SO_ToRearSensor");
			fm.Setting = 0;
			if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				ElveZa.Remote.SampleOrganizerSensor value;

				if (fm.Setting == 0)
				{
					value = ElveZa.Remote.SampleOrganizerSensor.Home;
				}
				else
				{
					value = ElveZa.Remote.SampleOrganizerSensor.Away;
				}
				iRemoteSM.MoveSampleOrganizerAxis(ElveZa.Remote.SampleOrganizerAxis.YAxis, value);
			}
		}

		/// <summary>
		/// Opens the Z motion dialog only once Y is at home. It polls status up to five times with
		/// 1 s sleeps on the UI thread, so the form can freeze for about five seconds.
		/// </summary>
		private void Z_Click(object sender, System.EventArgs e)
		{
			if (IsScanning())
			{
				return;
			}
			if (IsPlateInAutosampler())
			{
				return;
			}
			yIsHome = false;
			int count = 0;
			//Check up to five times if y is at home
			Cursor.Current = Cursors.WaitCursor;
			// A null status string skips the sleep, so the loop then uses up its five tries at
			// once.
			while (count++ < 5 && (!yIsHome))
			{
				string resultString = iRemoteSM.AutosamplerStatusXml;
				if (resultString != null)
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(resultString);
			
					XmlNode element = doc.DocumentElement;
					// ETSHomeSensor is the same Y home flag that drives ledYHome.
					yIsHome = (element["ETSHomeSensor"].InnerText == "true");
					if (! yIsHome)
					{
						System.Threading.Thread.Sleep(1000);
					}
				}
			}
			Cursor.Current = Cursors.Default;

			if (! yIsHome)
			{
                AcquityMessageBox.Show(
                    Resources.GetString("SO_CannotMoveZUnlessYIsHome"), 
                    Resources.GetString("SO_Error"),
                    MessageBoxButtons.OK, 
                    AcquityMessageBox.MessageType.Warning);
				return;
			}

			// shelfAssignments gives the dialog the plate number for each row so the user can pick
			// a destination shelf.
			SOZForm fm = new SOZForm(this.shelfAssignments, SampleOrganizerTopForm.HelpFile, "Troubleshooting_the_Sample_Manager_and_Organizer/sample_organizer_troubleshooting.htm");
			fm.Text = Resources.GetString("SO_ZMotor");
			fm.Prompt = Resources.GetString("SO_MoveZMotor_Prompt");
			fm.Setting = SOZForm.Destination.Top;
			if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				switch (fm.Setting)
				{
					case SOZForm.Destination.Top:
						iRemoteSM.MoveSampleOrganizerZAxis(ElveZa.Remote.SampleOrganizerSensor.Home, 0);
        				break;
					case SOZForm.Destination.Bottom:
						iRemoteSM.MoveSampleOrganizerZAxis(ElveZa.Remote.SampleOrganizerSensor.Away, 0);
						break;
					case SOZForm.Destination.OffSensor:
						// MidPoint with 10 moves off the sensor by a fixed amount; Top and Bottom
						// send 0 because the sensor gives the end point.
						iRemoteSM.MoveSampleOrganizerZAxis(ElveZa.Remote.SampleOrganizerSensor.MidPoint, 10);
						break;
					case SOZForm.Destination.Shelf:
						int shelfNumber = fm.SelectedShelf;
						// Only shelves 2 to 22 are valid; the shelf's stored m_location becomes
						// the target, and an unknown reference (index -1) sends nothing.
						if ((shelfNumber >= 2) && (shelfNumber <= 22))
						{
							float shelfLocation = 0;
							int plateIndex = ToPlateIndex(Convert.ToString(shelfNumber));
							if (plateIndex >= 0)
							{
								shelfLocation = this.shelfData[plateIndex].m_location;
								iRemoteSM.MoveSampleOrganizerZAxis(ElveZa.Remote.SampleOrganizerSensor.MidPoint, shelfLocation);
							}
						}
						break;
				}
			}
		}


		/// <summary>
		/// Moves the plate latch; the second option (Setting 1, down) sends true and the first
		/// sends false.
		/// </summary>
		private void PlateLatch_Click(object sender, System.EventArgs e)
		{
			if (IsScanning())
			{
				return;
			}
			if (IsPlateInAutosampler())
			{
				return;
			}
			RadioParameterForm fm = new RadioParameterForm(Identity.Info(), "HelpID_SO_ModifyingSettings");
			fm.Text = Resources.GetString("SO_PlateLatchMove");
			fm.Prompt = Resources.GetString("SO_MovePlateLatch_Prompt");
			fm.Option1 = Resources.GetString("SO_ToUpPosition");
			fm.Option2 = Resources.GetString("SO_ToDownPosition");
			fm.Setting = 0;
			if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				int down = fm.Setting;
				iRemoteSM.SOSetPlateLatch(down > 0);
			}
		}

		/// <summary>
		/// Answers whether a user action must be refused, and shows the warning itself when it is.
		/// Busy means initializing, or this form's own scan worker running while the parent's
		/// worker is not.
		/// </summary>
		public bool IsScanning()
		{
			if ((isInitializing) || ((scanThread) && (scanBackgroundWorker.IsBusy)
				&& ((!parent.scanThread) || (!parent.scanBackgroundWorker.IsBusy))))
			{
                AcquityMessageBox.Show(
                    Resources.GetString("SO_CannotPerformRequestedOperation"), 
                    Resources.GetString("SO_Error"), 
                    MessageBoxButtons.OK,
                    AcquityMessageBox.MessageType.Warning);
				return true;
			}
			return false;
		}
		/// <summary>
		/// converts the text on the plate button to the index representing the plate
		/// </summary>
		/// <returns>index of plate</returns>
		public int ToPlateIndex(String labelText)
		{
			// Searches all 22 shelfData entries for a matching reference string, for example "7";
			// the first match wins and -1 means none.
			for (int i = 0; i < 22; i++)
			{
				if (this.shelfData[i].m_reference == labelText)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Matches the button by its localized caption, so a translation change must keep the
		/// SO_ShelfInfo text in step.
		/// </summary>
		private void toolBar3_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{

			if (e.Button.Text == Resources.GetString("SO_ShelfInfo"))
			{
                SOShelfInfo soShelfInfo = new SOShelfInfo();
                soShelfInfo.ShowDialog();
			}
		}

		/// <summary>
		/// On the first activation it reads the shelf configuration from the remote side; every
		/// activation turns polling back on and saves the current help context before installing
		/// this form's, so Deactivate can restore it.
		/// </summary>
		private void SOSchematicForm_Activated(object sender, System.EventArgs e)
		{
			if (! initialized)
			{
				initialized = true;
				InitializeRemoting();
				IdentityInfo master = Identity.Info();
				if (!SystemParameters.ToBool("IsNano"))
				{
					string instrumentType = master.InstrumentType;
				}
				string name = iRemoteSM.AutosamplerName;
				// Passing true forces the configuration to be reread instead of reusing
				// smConfigXML.
				RevealConfiguration(true);
			}
			realtimeThread.EnableUpdates = true;

            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_SO_Interactive");
		}

		/// <summary>
		/// Leaving the form stops polling and gives up exclusive control, so interactive mode never
		/// survives a switch to another screen.
		/// </summary>
		private void SOSchematicForm_Deactivate(object sender, System.EventArgs e)
		{
			realtimeThread.EnableUpdates = false;
			this.ReleaseAndReset();
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
		}

		/// <summary>
		/// Shows a time in seconds with three decimals. Values under 0.01 and text that cannot be
		/// parsed both show as 0.000; for example "1.23456" shows as "1.235".
		/// </summary>
		private void ShowTransferTime(ConsoleLabel label, string text)
		{
			float time;
			try
			{
				time = Convert.ToSingle(text, System.Globalization.NumberFormatInfo.InvariantInfo);
				if (time < (float)0.01)
				{
					time = 0;
				}
			}
			catch (System.Exception)
			{
				time = 0;
			}
			label.Text = time.ToString("F3", System.Globalization.NumberFormatInfo.InvariantInfo);
		}

		/// <summary>
		/// Runs when the scan wait ends: it rereads the shelf layout, then clears both scan flags
		/// in finally so the scan controls are re-enabled even if the reread throws.
		/// </summary>
		private void scanBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{

			try
			{
				RevealConfiguration(true);
			}
			catch (Exception excpt)
			{
				TraceLog.WriteException(excpt);
			}
			finally
			{
				parent.scanThread = scanThread = false;
			}
		}

		/// <summary>
		/// Starts the scan wait worker and sets the scan flags on this form and the parent. It
		/// removes both handlers before adding them so repeated scans never stack duplicate
		/// handlers, and returns false with flags unchanged if the start throws, for example when
		/// the worker is already busy.
		/// </summary>
		internal bool StartScanWorker()
		{
			try
			{
				scanBackgroundWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(ScanProc2);
				scanBackgroundWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(scanBackgroundWorker_RunWorkerCompleted);
				scanBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(ScanProc2);
				scanBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(scanBackgroundWorker_RunWorkerCompleted);
				scanBackgroundWorker.RunWorkerAsync();

			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
				return false;
			}
			parent.scanThread = scanThread = true;
			return true;
		}

		/// <summary>
		/// Worker body: waits up to five one-second polls for the parent to begin configuring or
		/// scanning, then up to 60 more while either flag stays set, so one scan holds the worker
		/// for about 65 seconds at most.
		/// </summary>
		internal void ScanProc2(object sender, System.EventArgs e)
		{
			//Wait 5 seconds for scanning to start
			const int WAITTIMEINSECONDS = 1;
			int count = 0;
			while (!parent.isConfiguring && !parent.isScanning && count < 5)
			{
				count++;
				System.Threading.Thread.Sleep(1000 * WAITTIMEINSECONDS);   // Sleep n seconds.
			}
			if (parent.isConfiguring || parent.isScanning)
			{
				count = 0;
				while ((parent.isConfiguring || parent.isScanning) && count < 60)
				{
					count++;
					System.Threading.Thread.Sleep(1000 * WAITTIMEINSECONDS);   // Sleep n seconds.
				}
			}
		}


		/// <summary>
		/// Applies one polled status on the UI side: it sets the offline state and toolbar buttons,
		/// parses the autosampler XML into readouts and LEDs, then refreshes the shelf drawing. A
		/// missing or failed field logs the exception and skips the rest of that update.
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			bool inScanWorker = false;
			try
			{   	
				string icsName = parent.icsTokenName;
				//wasn't in online, switching screens, OK online
				this.Offline = !iRemoteSM.IsOnLine;
				Globals.ManageFlowButtons(this, this.toolbar);
				if (statusObject != null)
				{
					Hashtable statusHashTable = (Hashtable)statusObject;
					
					string rawAutoStatusXml = (string)statusHashTable["Autosampler"];
					//Update the device state if we have one
					if (rawAutoStatusXml != null)
					{
						XmlDocument doc = new XmlDocument();
						doc.LoadXml(rawAutoStatusXml);
						autoRoot = doc.DocumentElement;
						// update LEDs
						parent.SetSOLeds(this, doc, this.powerLed, this.statusLed);
						// isSMExclusive and isInitializing are updated before the button enables
						// below, which read them.
						this.isSMExclusive = (autoRoot["IsExclusive"].InnerText == "true");
						this.toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ActivateSchematic, Globals.Remote.RemoteSystem.IsExclusive ? 1 : 0);
						stateText = autoRoot["ElevFunctionTextID"].InnerText;
						isInitializing = (autoRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0"));
						// Scan is allowed only when not initializing, when this form holds control
						// or nobody does, and when neither this form nor the parent has a scan
						// worker running.
						this.toolbar.EnableButton(ConsoleToolBar.ToolButton.ScanSampleOrganizer, (!isInitializing) && (this.myExclusive || (! this.isSMExclusive)) 
							&& (! (scanThread && scanBackgroundWorker.IsBusy)) && (!(parent.scanThread && parent.scanBackgroundWorker.IsBusy)));
						// When some client holds exclusive control, the form's Exclusive is set to
						// the opposite of the local RemoteSystem.IsExclusive; otherwise it is
						// always true.
						if (autoRoot["IsExclusive"].InnerText == "true")
						{
							this.Exclusive = ! Globals.Remote.RemoteSystem.IsExclusive;
							this.toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, (! isInitializing) && Globals.Remote.RemoteSystem.IsExclusive);
						}
						else
						{
							this.Exclusive = true;
							this.toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, ! isInitializing);
						}
                        shuttlePlate = System.Convert.ToInt32(autoRoot["ElevPlateNumInAS1"].InnerText);
						columnTempSetPoint = autoRoot["ColumnTempSetPointDegC"].InnerText;
						yIsHome = (autoRoot["ETSHomeSensor"].InnerText == "true");
						this.elevTempBox.Text = autoRoot["ElevTemperatureDegC"].InnerText;

						string node = autoRoot["ElevTempSetPointDegC"].InnerText;
						// A set point of 0 is shown as the localized Off text instead of a number.
						if (Convert.ToSingle(node, System.Globalization.NumberFormatInfo.InvariantInfo) == 0)
						{
							node = Resources.GetString("SO_Off");
						}
						this.elevTempSetBox.Text = node;

						bool hasSampleHeaterCooler = iRemoteSM.HasSampleHeaterCooler;
						this.elevTempBox.Visible = hasSampleHeaterCooler;
						this.elevTempSetBox.Visible = hasSampleHeaterCooler;
						this.heaterCoolerPower.Text = autoRoot["ElevHeaterCoolerPercentPower"].InnerText;
						this.pressureBox.Units = " " + Globals.PressureUnits;
						this.pressureBox.Text = Globals.LocalizePressure(autoRoot["PneumaticPressurePsi"].InnerText);
						if (isCPSO)
						{
							string rate = autoRoot["PneumaticLeakRatePSIperMin"].InnerText;
							pneumaticLeakRateThreshold = System.Convert.ToSingle(autoRoot["PneumaticLeakRateThreshold"].InnerText);
							const string REQUIREDUSEHOUSEAIR = "true";
							// With house air in use the leak rate panel is hidden; otherwise the
							// rate shows only when LeakRateValid is true and the system is not
							// initializing.
							if (autoRoot["PneumaticUsingHouseAir"].InnerText == REQUIREDUSEHOUSEAIR)	// house air
							{
								this.leakRateBox.Visible = false;
								this.labelLeakRate.Visible = false;
								this.labelLeakRateExceeded.Visible = false;
							}
							else
							{
								leakRateBox.Visible = true;
								this.labelLeakRate.Visible = true;
								this.labelLeakRateExceeded.Visible = true;
								if ((autoRoot["LeakRateValid"].InnerText == "true") && ! isInitializing)
								{
									leakRateBox.Units = " " + Globals.PressureUnits + "/" + ElveZa.Resources.GetString("SO_min");
									leakRateBox.Text = Globals.LocalizePressure(rate);
									// An exceeded rate switches the box to a flat yellow label
									// style and shows the warning text; normal rates restore the
									// LED display look.
									if (autoRoot["PneumaticLeakRateExceeded"].InnerText == "true")
									{
										leakRateBox.ConsoleBackStyle = BackgroundStyleType.LabelControl;
										leakRateBox.BackColor = Color.Yellow;
										this.labelLeakRateExceeded.ForeColor = Color.Yellow;
										this.labelLeakRateExceeded.Visible = true;
									}
									else
									{
										leakRateBox.BackColor = Color.FromArgb(240,255,240);
										leakRateBox.ConsoleBackStyle = BackgroundStyleType.LedDisplay;
										this.labelLeakRateExceeded.Visible = false;
									}
								}
								else if (isInitializing)
								{
									leakRateBox.BackColor = Color.FromArgb(240,255,240);
									leakRateBox.Text = "";
									this.labelLeakRateExceeded.Visible = false;
								}
							}


							ShowTransferTime(this.plateLatchTimeHome, autoRoot["PlateLatchHomeTimeSecs"].InnerText);
							ShowTransferTime(this.plateLatchTimeAway, autoRoot["PlateLatchAwayTimeSecs"].InnerText);
							// These fields belong to the larger layout; a missing one is logged
							// and the remaining general readouts below still update.
							try
							{
								this.SetLED(LEDPlateLatchUp, autoRoot["UpATSHomeSensor"].InnerText);
								this.SetLED(LEDPlateLatchDown, autoRoot["UpATSAwaySensor"].InnerText);
								this.plateSensorImg.Image = autoRoot["PlateSensor"].InnerText == "true" ? plateSensorActiveBm : plateSensorInactiveBm;
								this.shelfSensorImg.Image = autoRoot["ShelfSensor"].InnerText == "true" ? shelfSensorActiveBm : shelfSensorInactiveBm;

								// DumpValveActivated = true is shown as the valve closed text.
								this.dumpValve.Text = autoRoot["DumpValveActivated"].InnerText == "true" ? Resources.GetString("SO_UnloadValveClosed") : Resources.GetString("SO_UnloadValveOpen");
							}
							catch (System.Exception ex)
							{
								TraceLog.WriteException(ex, "Error: PneumaticDumpValve status is not defined!");
							}
						}
						ShowTransferTime(this.xTransferTimeHome, autoRoot["ElevLoATSHomeTimeSecs"].InnerText);
						ShowTransferTime(this.xTransferTimeAway, autoRoot["ElevLoATSAwayTimeSecs"].InnerText);
						ShowTransferTime(this.yTransferTimeHome, autoRoot["ElevETSHomeTimeSecs"].InnerText);
						ShowTransferTime(this.yTransferTimeAway, autoRoot["ElevETSAwayTimeSecs"].InnerText);
						this.SetLED(this.ledZAway, autoRoot["ElevAwaySensor"].InnerText);
						this.SetLED(this.ledZHome, autoRoot["ElevHomeSensor"].InnerText);
						this.SetLED(this.ledXAway, autoRoot["LoATSAwaySensor"].InnerText);
						this.SetLED(this.ledXHome, autoRoot["LoATSHomeSensor"].InnerText);
						this.SetLED(this.ledYAway, autoRoot["ETSAwaySensor"].InnerText);
						this.SetLED(this.ledYHome, autoRoot["ETSHomeSensor"].InnerText);

						this.doorOpenState.Image = (autoRoot["IsElevDoorOpen"].InnerText == "true") ? doorOpenBm : doorClosedBm;
						this.plateOverTravel.Image = (autoRoot["ElevPlateOverTravelSensor"].InnerText == "true") ? overTravelDetectedBm : overTravelInactiveBm;

						// Starts this form's scan worker when the parent reports a scan that
						// neither form is already waiting on, for example a scan started from
						// another screen.
						if ((parent.isScanning) && (!scanThread || !scanBackgroundWorker.IsBusy) 
							&& (!parent.scanThread || !parent.scanBackgroundWorker.IsBusy))
						{
							StartScanWorker();
							inScanWorker = true;
						}
					}
					else
					{
						parent.SetSOLeds(this, null, this.powerLed, this.statusLed);
					}
					// A full configuration reread happens only when the parent asks for one and no
					// scan worker was just started; the request flag is then cleared, and any
					// other update only refreshes plate status.
					if ((!inScanWorker) && parent.scanUpdateSchematicForm == true)
					{
						RevealConfiguration(true);
						if( parent.scanUpdateSchematicForm == true)
						{
							parent.scanUpdateSchematicForm = false;
						}
					}
					else
					{
						RevealConfiguration(false);
					}
				}
			}
			catch (Exception e)
			{
                TraceLog.WriteException(e, "SOSchematicForm.realtimeThread_DisplayStatusDataEvent");
			}
		}

		/// <summary>
		/// Only the exact text "true" lights the LED green; any other value, including "True",
		/// turns it off.
		/// </summary>
		private void SetLED(ConsoleStatusLED led, string s)
		{
			if (s == "true")
			{
				led.Mode = LED.Mode.Green;
			}
			else
			{
				led.Mode = LED.Mode.Off;
			}
		}

		/// <summary>
		/// Runs on the polling side and fetches the autosampler status XML into a one-entry
		/// hashtable under "Autosampler". When the device is offline or a call fails the error is
		/// logged and statusObject stays null, so that cycle shows nothing.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			statusObject = null;
			try
			{
				if (iRemoteSM != null)
				{
					string autosamplerState = iRemoteSM.AutosamplerIcsStatus;
					if (!iRemoteSM.IsOnLine)
					{
						throw new Exception("Autosampler Error");
					}
					else
					{
						Hashtable realtimeStatusData = new Hashtable(1);
						realtimeStatusData["Autosampler"] = iRemoteSM.AutosamplerStatusXml;
						statusObject = realtimeStatusData;
					}
				}
			}
			catch (Exception e)
			{
                TraceLog.WriteException(e, "SOSchematicForm.realtimeThread_RealTimeThreadEvent");
			}
		}

		/// <summary>
		/// InitializeRemoting has an empty body, so loading the form does no remote setup.
		/// </summary>
		private void SOSchematicForm_Load(object sender, System.EventArgs e)
		{
			InitializeRemoting();
		}

		private void InitializeRemoting()
		{
		}

		/// <summary>
		/// Edits the sample temperature set point between 4 and 40 degrees. Off and 0.0 are
		/// converted to each other so the dialog shows Off, and the remote call gets on = false
		/// with 0.
		/// </summary>
		private void elevTempSetBox_Click(object sender, System.EventArgs e)
		{
			if (iRemoteSM.IsOnLine)
			{
				ParameterForm fm = new ParameterForm(Identity.Info(), "HelpID_Setting_SampleTemp");
				fm.OffIsZero = true;
				fm.Prompt = Resources.GetString("SO_SampleTemperature");
				fm.Units = Resources.GetString("SO_DegreeC");
				fm.Minimum = (float)4.0;
				fm.Maximum = (float)40.0;
				if (this.elevTempSetBox.Text == Resources.GetString("SO_0point0"))
				{
					fm.Setting = Resources.GetString("SO_Off");
				}
				else
				{
					fm.Setting = elevTempSetBox.Text;
				}
				if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// Typing Off in any case is turned into 0.0 so the float conversion below
					// succeeds.
					if (fm.Setting.ToLower() == Resources.GetString("SO_LowerCaseOff"))
					{
						fm.Setting = Resources.GetString("SO_0point0");
					}
					bool on = (fm.Setting.ToLower() != Resources.GetString("SO_LowerCaseOff")) && (fm.Setting.ToLower() != Resources.GetString("SO_0point0"));
					iRemoteSM.SetSampleTemp(on, Convert.ToSingle(fm.Setting, System.Globalization.NumberFormatInfo.InvariantInfo));
				}
			}
		}

		/// <summary>
		/// Resets the autosampler through the remote interface.
		/// </summary>
		private void controlReset_Click(object sender, System.EventArgs e)
		{
			InitializeRemoting();
			iRemoteSM.ResetAutosampler();
		}
		/// <summary>
		/// Redraws the shelf column. When read is true, or nothing has been read yet, it rereads
		/// the plate configuration into shelfData, labels and shelfAssignments. It always rereads
		/// plate status to color each shelf as holding a plate, empty, or with its plate in the
		/// sample manager.
		/// </summary>
		private void RevealConfiguration(bool read)
		{
			// X pixel position used for every shelf rectangle.
			const int LEFT = 45;
			// The non-short-circuit | evaluates both sides, which is harmless here because both
			// are plain reads.
			if (smConfigXML == null | read)
			{
				smConfigXML = iRemoteSM.AutosamplerConfig;
				configurationXML = iRemoteSM.PlateConfig;
				XmlDocument smXml = new XmlDocument();
				smXml.LoadXml(configurationXML);
				shelfCount = Convert.ToInt32(smXml.DocumentElement["ShelfCount"].InnerText);
				for (int i = 0; i < 21; i++)
				{
					labels[i].Text = "";
					labels[i].Cursor = System.Windows.Forms.Cursors.Default;
				}
				// A shelf count outside 0 to 21 leaves every label cleared and skips the status
				// pass as well.
				if (shelfCount < 0 || shelfCount > 21)
				{
					return;
				}
				XmlNodeList plateRows = smXml.SelectNodes(@"//Plates/PlateRow");
				// Row 0 is skipped; rows 1 to 21 map to display rows 0 to 20 through i - 1.
				for (int i = 1; i < 22; i++)
				{
					XmlNode plateXml = plateRows[i];
                    int led = Convert.ToInt32(plateXml["LEDIndex"].InnerText);
                    // The LED index is turned into a logical shelf; values outside 1 to 21 hide
                    // that row and clear its assignment.
                    int shelf = SampleOrganizerTopForm.ToLogicalIndex(led);
					if (shelf >= 1 && shelf <= 21)
					{
                        int logicalShelfNumber = Convert.ToInt32(plateXml["PlatePosition"].InnerText);

						this.shelfData[shelf].m_ID = logicalShelfNumber;
                        this.shelfData[shelf].m_LedLoc = led;
						this.shelfData[shelf].m_plateSize = Convert.ToSingle(plateXml["PlateHeight"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
						this.shelfData[shelf].m_location = Convert.ToSingle(plateXml["ShelfDistance"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
						this.shelfData[shelf].m_platetop = Convert.ToSingle(plateXml["PlateTopDistance"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
						this.shelfData[shelf].m_shelftop = Convert.ToSingle(plateXml["ShelfTopDistance"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
						// The displayed number is the plate position plus 2; for example
						// PlatePosition 3 gives reference "5", which ToPlateIndex and the Z dialog
						// later match.
						this.shelfData[shelf].m_reference = Convert.ToString(logicalShelfNumber + 2);

						labels[i -1].Text = shelfData[shelf].m_reference;
						//refresh visibility here to account for PlateOrder change
						this.shelves[i - 1].Visible = true;
						int shelfOppositePlateNumber = Convert.ToInt32(labels[i - 1].Text);
						this.shelfAssignments[i - 1] = shelfOppositePlateNumber;

					}
					else
					{
						this.shelves[i - 1].Visible = false;
						this.shelfAssignments[i-1] = 0;
						
					}
				}

			}
			// Each pass fetches fresh plate status even when the configuration was not reread.
			this.plateStatusXML = iRemoteSM.PlateStatus;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(this.plateStatusXML);
			XmlNodeList rows = doc.SelectNodes(@"//Plates/PlateRow");
			for (int i = 1; i < 22; i++)
			{
				// Each row has its own try block, so one malformed row is logged and the remaining
				// rows still draw.
				try
				{
					XmlNode node = rows[i];

                    int led = Convert.ToInt32(node["LEDIndex"].InnerText);
                    int shelf = SampleOrganizerTopForm.ToLogicalIndex(led);
					if (shelf >= 1 && shelf <= 21)
					{
						int elevPlate = -1;
						// An empty label keeps elevPlate at -1, which never equals shuttlePlate,
						// so an unnumbered row is never shown as in the sample manager.
						if (this.labels[i - 1].Text.Length > 0)
						{	
							//plate number currently on the shelf
							elevPlate = Convert.ToInt32(this.labels[i - 1].Text);
						}
						this.shelves[i - 1].Visible = true;

						if (this.shuttlePlate == elevPlate)
						{
							this.shelves[shelf - 1].Location = new System.Drawing.Point(LEFT, this.yLabel[i - 1]+1);
							this.shelves[shelf - 1].Size = new System.Drawing.Size(this.defaultPlateSize.Width, this.defaultPlateSize.Height);
							this.shelves[shelf - 1].Text = Resources.GetString("SO_InSampleManager");
							this.shelves[shelf - 1].BorderStyle = System.Windows.Forms.BorderStyle.None;
							this.shelves[shelf - 1].BackColor = Color.Yellow;
							this.shelves[shelf - 1].ForeColor = Color.Navy;
							this.shelves[shelf - 1].Cursor = Cursors.Default;
						}
						else
						{

							this.shelfData[shelf].m_plateSize = Convert.ToSingle(node["PlateHeight"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
							// Only plates taller than MinPlateHeight become clickable, and even
							// then only when the form is not in its Exclusive state.
							if (this.shelfData[shelf].m_plateSize > MinPlateHeight)
							{
								this.shelves[shelf - 1].BorderStyle = System.Windows.Forms.BorderStyle.None;
								this.shelves[shelf - 1].BackColor = Color.LightSlateGray;
								this.shelves[shelf - 1].Cursor = Cursors.Hand;
								this.labels[shelf - 1].Cursor = Cursors.Hand;
								this.labels[shelf - 1].ConsoleFontStyle = FontStyleType.AcquityUserInputData;
								this.SetPlateClick(i, ! base.Exclusive);
								this.shelves[shelf - 1].Location = new System.Drawing.Point(LEFT, this.yLabel[i - 1] + 1);
								this.shelves[shelf - 1].Size = new System.Drawing.Size(this.defaultPlateSize.Width, this.defaultPlateSize.Height);
								this.shelves[shelf - 1].Text = "";
                    }
                    else
                    {
								this.shelves[shelf - 1].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        this.shelves[shelf - 1].BackColor = Color.OldLace;
								this.shelves[shelf - 1].Cursor = Cursors.Default;
								this.labels[shelf - 1].Cursor = Cursors.Default;
								this.labels[shelf - 1].ConsoleFontStyle = FontStyleType.AcquityUserInputDataNonEditable;
								this.SetPlateClick(i, false);
								this.shelves[shelf - 1].Location = new System.Drawing.Point(LEFT, this.yLabel[i - 1] + 1);
								this.shelves[shelf - 1].Size = new System.Drawing.Size(this.defaultPlateSize.Width, this.defaultPlateSize.Height);
								this.shelves[shelf - 1].Text = "";
						}
						}
						this.labels[shelf - 1].ForeColor = Color.Navy;
					}
					else
					{
						this.shelves[i - 1].Visible = false;
						SetPlateClick(i, false);
					}
				}
				catch(System.Exception e)
				{
					TraceLog.WriteException(e);
				}
			}
		}

		/// <summary>
		/// Empty handler; leaving a shelf does not close the hover popup.
		/// </summary>
		private void platePosition_MouseLeave(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// Shows a popup at the cursor with a shelf's plate reference, plate type and remaining
		/// sample count. It uses the label's Tag as the shelfData index and is skipped while
		/// scanning, configuring or initializing, or when the shelf has no reference.
		/// </summary>
		internal void platePosition_MouseHover(object sender, System.EventArgs e)
		{
			if (parent.isScanning || parent.isConfiguring || this.isInitializing)
			{
				return;
			}
			if (sender is System.Windows.Forms.Label)
			{
				System.Windows.Forms.Label lab = (System.Windows.Forms.Label)sender;
				if (lab.Tag != null)
				{
					int index = Convert.ToInt32(lab.Tag);
					string id = this.shelfData[index].m_reference;
					if ((index >= 1 && index < 22) && ((id != null) && id.Length > 0))
					{
						this.info = new ComponentInfo(false, 0);
						this.info.Location = Cursor.Position;
						this.info.Size = new Size(125, 70);
						string samples = Resources.GetString("samples");
						// Exactly one remaining sample picks the singular word; any other count,
						// including 0, uses the plural.
						if (this.shelfData[index].m_samplesRemaining == 1)
						{
							samples = Resources.GetString("sample");
						}
						String output = string.Format(Resources.GetString("SO_PlateRemainingMessage"), this.shelfData[index].m_reference,
							this.shelfData[index].m_plateType, this.shelfData[index].m_samplesRemaining, samples);
						this.info.SetText(output);
						this.info.Display(true);	//enables the popup
					}
				}
			}
		}


		/// <summary>
		/// Starts the local wait worker first and sends the scan command only if the worker
		/// started, so a failed start never leaves an untracked scan running.
		/// </summary>
		protected void ScanSampleOrganizer_Click(object sender, System.EventArgs e)
		{
			if (StartScanWorker())
			{
				iRemoteSM.ScanSampleOrganizer(true);
			}
		}

		/// <summary>
		/// Toggles exclusive control: holding it releases and resets, otherwise it requests
		/// control. It then enables or disables clicks on all 21 shelves to match.
		/// </summary>
		private void ActivateSchematic_ButtonClick(object sender, System.EventArgs e)
		{
			// toggle exclusive
			bool control = false;
			if (Globals.Remote.RemoteSystem.IsExclusive)
			{
				ReleaseAndReset();
				control = false;
			}
			else
			{
				Globals.Remote.RemoteSystem.RequestExclusive();
				control = true;
				this.myExclusive = true;
			}
			for (int i = 1; i <= 21; i++)
			{
				SetPlateClick(i, control);
			}
		}

		/// <summary>
		/// Enables a shelf click when control is wanted and shelfData[i] holds a plate taller than
		/// MinPlateHeight. The plate test uses index i but the cursor and flag use i - 1, so
		/// callers pass the 1-based row number.
		/// </summary>
		private void SetPlateClick(int i, bool control)
		{
			if (control && this.shelfData[i].m_plateSize > SOSchematicForm.MinPlateHeight)
			{
				this.shelves[i - 1].Cursor = Cursors.Hand;
				this.shelfClickEnable[i - 1] = true;
			}
			else
			{
				this.shelves[i - 1].Cursor = Cursors.Default;
				this.shelfClickEnable[i - 1] = false;
			}
		}
		// if this is the exclusive user, release
		private void ReleaseAndReset()
		{
			// Runs only while exclusive control is held, so calling it from Deactivate when
			// nothing is held does nothing and shows no message.
			if (Globals.Remote.RemoteSystem.IsExclusive)
			{
				Globals.Remote.RemoteSystem.ReleaseExclusive();
				// The autosampler is reset as control is released, and the parent's motor current
				// flag is cleared.
				this.iRemoteSM.ResetAutosampler();
				myExclusive = false;
				parent.isSMMotorCurrentDisabled = false;
                AcquityMessageBox.Show(
                    Resources.GetString("SO_ReturningToNonInteractiveMode"),
                    Resources.GetString("SO_SampleOrganizerInteractive"),
                    MessageBoxButtons.OK, 
                    AcquityMessageBox.MessageType.Information);
			}
		}
		#region Menu functions
		/// <summary>
		/// Passes the module info menu command to the parent form.
		/// </summary>
		public void OnMenuItemClickedSOInfo(object sender, System.EventArgs e)
		{
			parent.OnMenuItemClickedSOInfo(sender, e);
		}


		#endregion
		#region GUI Handlers
		/// <summary>
		/// Creates the 21 number labels on the left edge at x = 16 and y = yLabel[i]. Label i
		/// starts with text i+2 and Tag i, which Shelf_Click uses as the row index. BringToFront
		/// keeps them above the schematic image added earlier.
		/// </summary>
		private void AddPositionLabels()
		{
			this.SuspendLayout();
			try
			{
				labels = new ConsoleLabel[21];
				for (int i = 0; i < 21; i++)
				{
					labels[i] = new ConsoleLabel();
					labels[i].BackColor = Color.FromArgb(186, 202, 222);
					labels[i].ConsoleBackStyle = BackgroundStyleType.LabelControl;
					labels[i].ConsoleFontStyle = FontStyleType.AcquityLabel;
					labels[i].Exclusive = false;
					ConsoleStyles.ChangeFont(labels[i], FontStyleType.AcquityUserInputData);
					labels[i].Location = new System.Drawing.Point(16, yLabel[i]);
					labels[i].Name = "positionLabel" + System.Convert.ToString(i + 2);
					labels[i].Offline = false;
					labels[i].Size = new System.Drawing.Size(20, 12);
					labels[i].TabIndex = 600 + i;
					labels[i].Text = System.Convert.ToString(i + 2);
					labels[i].TextAlign = System.Drawing.ContentAlignment.BottomCenter;
					labels[i].Click +=new EventHandler(this.Shelf_Click);
					labels[i].Tag = Convert.ToString(i);

					base.Controls.Add(labels[i]);
					labels[i].BringToFront();
						
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "Error in AddPositionLabels in SMSchematicForm.ctor ");
			}
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Menu update handler: configuring shelves is allowed when this form holds control or
		/// nobody does, and no scan worker is running here or in the parent.
		/// </summary>
		private void configShelves_Update(object sender, System.EventArgs e)
		{
			Crownwood.DotNetMagic.Menus.MenuCommand item = (Crownwood.DotNetMagic.Menus.MenuCommand) sender;
			item.Enabled = ((this.myExclusive || (! this.isSMExclusive)
				) && (! (scanThread && scanBackgroundWorker.IsBusy)) && (!(parent.scanThread && parent.scanBackgroundWorker.IsBusy)));
		}
		/// <summary>
		/// Opens the log entry dialog with this sample manager already selected.
		/// </summary>
		private void maintainAddLog_Click(object sender, System.EventArgs e)
		{
			AddLogEntry form = new AddLogEntry();
			form.SelectedInstrument = iRemoteSM.Name;
			form.ShowDialog();
		}

		/// <summary>
		/// In service mode the item is allowed only without exclusive control and without a running
		/// scan; outside service mode it is always enabled.
		/// </summary>
		private void moduleInfo_Update(object sender, System.EventArgs e)
		{
			if(Globals.isServiceMode)
			{
				Crownwood.DotNetMagic.Menus.MenuCommand item = (Crownwood.DotNetMagic.Menus.MenuCommand) sender;
				item.Enabled = ! Globals.Remote.RemoteSystem.IsExclusive && (! (scanThread && scanBackgroundWorker.IsBusy))
					&& (!(parent.scanThread && parent.scanBackgroundWorker.IsBusy));
			}
			else
			{
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = true;
			}
		}
		/// <summary>
		/// Menu update handler allowing the item when this form holds exclusive control or no one
		/// does.
		/// </summary>
		private void MenuItemNotExclusive(object sender, System.EventArgs e)
		{
			((Crownwood.DotNetMagic.Menus.MenuCommand) sender).Enabled = this.myExclusive || (! this.isSMExclusive);
		}
		#endregion

		/// <summary>
		/// Reads autoRoot from the last status update, so the value is only as current as that
		/// update; before the first one a click shows nothing.
		/// </summary>
		private void ledPanelDetail_Click(object sender, System.EventArgs e)
		{
			if (this.autoRoot == null)
				return;
			string v = Resources.GetString("Schematic_VoltUnits");
			// The text joins the localized prefix, the raw PowerSupply24vValue text and the volt
			// unit, with no number formatting.
			this.ShowDetail(true, 0, Resources.GetString("Schematic_Plus24VPrefix") +
				this.autoRoot["PowerSupply24vValue"].InnerText + " " + v);
		}
		/// <summary>
		/// Shows or hides the shared popup. It creates the popup on first use, hides any visible
		/// one, and when asked to show it centers the popup on the cursor with the given text;
		/// hover popups reuse the same info field.
		/// </summary>
		private void ShowDetail(bool doShow, int size, string detail)
		{
			if (this.info == null)
			{
				this.info = new ComponentInfo(true, size);
			}
			if (this.info.Visible)
			{
				this.info.Hide();
			}
			if (doShow)
			{
				Point pt = new Point(Cursor.Position.X, Cursor.Position.Y);
				pt.Offset(-this.info.Width / 2, -this.info.Height / 2);
				this.info.Location = pt;
				this.info.SetText(detail);
				this.info.Display(true);	//enables the popup
			}
		}

		/// <summary>
		/// Opens or closes the unload valve; choosing the first option (Setting 0, open) sends true
		/// and the second sends false. It is blocked while scanning or while a plate is in the
		/// autosampler.
		/// </summary>
		private void dumpValve_Click(object sender, System.EventArgs e)
		{
			if (IsScanning())
			{
				return;
			}
			if (IsPlateInAutosampler())
			{
				return;
			}
			RadioParameterForm fm = new RadioParameterForm(Identity.Info(), "HelpID_SO_ModifyingSettings");
			fm.Prompt = Resources.GetString("SO_UnloadValveControl");
			fm.Text = Resources.GetString("SO_UnloadValvePrompt");
			fm.Option1 = Resources.GetString("SO_UnloadValveOpen");
			fm.Option2 = Resources.GetString("SO_UnloadValveClose");
			fm.Setting = 0;
			if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				int down = fm.Setting;
                iRemoteSM.SOSetDumpValve(down == 0);
			}
		}
	}
}
