/*
 * Runs a borderless, always-on-top control panel for one detector reached through an IRemotePDA,
 * with a status plot, LEDs, readouts, a menu and a toolbar. The constructor builds the controls,
 * menu and toolbar, and hooks a RealtimeThread: GetStatusThread fetches a status object for the
 * instrument, and DisplayStatusData takes a status XML string and updates the display.
 * DisplayStatusData also caches isLampOn, flowCellMemDeviceCurrentlyAccessible, isInitializing and
 * alarmID, which the menu Update handlers, OnSetLamp, SetWavelengthA and alarmHelp_Click read
 * later. Activation switches plot and status updates on, initializing the plot only the first
 * time, and registers the panel's F1 help topic; deactivation switches updates off and restores
 * the default help ID. Most menu and toolbar commands run a request object against the remote
 * detector through RequestExWrap.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Top Level Diode Array Detector Control Panel
	/// </summary>
	[ComVisible(false)]
	public class PDADetectorTopForm : ConsoleForm
	{
		# region F1 Help // US30943		
		/// <summary>
		/// Static, so every instance of this form shares it; the constructor sets it to the
		/// identity's help file name plus ".chm" only when the identity is valid, otherwise it
		/// stays null.
		/// </summary>
		private static string helpFile;
		/// <summary>
		/// Help sub-file name with ".chm::" appended, shared by all instances; it is passed to
		/// F1HelpFilter and to the wavelength ParameterForm, and it stays null until a constructor
		/// sees a valid identity.
		/// </summary>
		private static string helpSubFile = null;
        # endregion
		
		private System.Windows.Forms.PictureBox alarmHelp;
		private ConsoleLabel maxSpectralAbsLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Remote detector proxy given to the public constructor; nearly every handler dereferences
		/// it, and its Name also serves as the key for PDAGlobals.Compat and InstrumentID.
		/// </summary>
		private ElveZa.Remote.IRemotePDA iRemotePDA = null;
		/// <summary>
		/// Set on the first Activated event so that the plot's Initialize call and the ZoomChanged
		/// hookup run only once per form.
		/// </summary>
		private bool initialized = false;

		/// <summary>
		/// Set from AddToolbar's return value in the constructor and exposed through the ToolBar
		/// override; DisplayStatusData and PDAPlot_ZoomChanged change its buttons on every status
		/// pass and zoom change.
		/// </summary>
		public ConsoleToolBar toolbar = null;
		private ConsoleLabel label1;
		private ConsoleLabel LeakDetectedLabel;
		/// <summary>
		/// Background updater created in the constructor; its EnableUpdates flag follows form
		/// activation, and Dispose unhooks both of its events.
		/// </summary>
		private RealtimeThread realtimeThread;
		private ConsolePanel ledPanel;
		private ConsolePanel panel3;
		private ConsolePanel consolePanel1;

		/// <summary>
		/// True only while the last status packet reported the Initializing state; it is cleared at
		/// the start of each state pass and enables the Minimize Initialization menu item.
		/// </summary>
		private bool isInitializing = false;
		/// <summary>
		/// True when the status packet's Lamp text equals the localized LampOn string; OnSetLamp
		/// and SetWavelengthA read it.
		/// </summary>
		private bool isLampOn = false;
		/// <summary>
		/// Raw Lamp text from the last status packet, shown in the absorbance readout whenever the
		/// lamp is not on or the system is not running.
		/// </summary>
		private string lampState = string.Empty;
		/// <summary>
		/// Refreshed from the HasFlowCellID status element, and only when the detector supports a
		/// flow cell memory device; otherwise it is forced false, which hides the flow-cell
		/// configuration menu item.
		/// </summary>
		private bool flowCellMemDeviceCurrentlyAccessible = false;
		/// <summary>
		/// Help topic for the panel itself; alarmHelp_Click swaps in an alarm page for one lookup
		/// and then restores this one.
		/// </summary>
		private string helpKeyword = null;
		private Crownwood.DotNetMagic.Menus.MenuControl topMenu;

		private ConsoleLabel alarmText;
		private ConsoleLabel stateText;

		/// <summary>
		/// Evaluated as a field initializer, before either constructor body runs; the public
		/// constructor treats a null or invalid result as "no help files".
		/// </summary>
		private IdentityInfo identityInfo = Identity.Info();

		private StatusPlot PDAPlot;
		internal ConsoleStatusLED powerLed;
		private ConsoleLabel CurrentConditionsLabel;
		private ConsoleLabel PerformanceLabel;
		private ConsoleLabel LampLabel;
		private ConsoleLabel PowerLabel;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel nmLabel;
		private ConsoleLabel AULabel;
		private ConsoleLabel absorbance;
		private ConsoleLabel wavelength;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel shutterPosition;
		private PDALampCounterControl pdaDetectorLampCounterControl1;
		internal ConsoleStatusLED lampLed;
		private string filename;
		private string keyword;
		/// <summary>
		/// Not placed on the form; SetPDALeds uses it only to turn the LedState status text into an
		/// LED mode.
		/// </summary>
		private ConsoleStatusLED statusLEDResource;
		private bool validIdentity = false;
		/// <summary>
		/// -1 means there is no alarm help page; otherwise it holds the alarm TypeValue from the
		/// last error status and selects the page that alarmHelp_Click opens.
		/// </summary>
		int alarmID = -1;
		/// <summary>
		/// Filled lazily from iRemotePDA.Name by the InstrumentID property.
		/// </summary>
		private string instrumentID = "";

		//---------------------------------------------------------------------
		private PDADetectorTopForm()
		{
			// Parameterless constructor used for designer support: it builds the controls only, so
			// iRemotePDA, realtimeThread, toolbar and topMenu stay null.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}

			catch (Exception e)
			{
				// Failures while building the designer controls are logged rather than thrown.
				TraceLog.WriteException(e);
			}

		}

		//---------------------------------------------------------------------
		public PDADetectorTopForm(IRemotePDA iRemote)
		{
			// The order matters: InitializeComponent must run before the lamp counter hookup,
			// AddMenu and AddToolbar, because they use designer controls such as PDAPlot and
			// depend on the form's Name.
			try
			{
				// Created before InitializeComponent so that it already exists when the first
				// status pass reaches SetPDALeds.
				statusLEDResource = new ConsoleStatusLED();

				iRemotePDA = iRemote;

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

                // US30943 - To determine the parameters to be passed for the HelpFile to be invoked.
                validIdentity = identityInfo != null && identityInfo.IsValid;

                // Help names are built only from a valid identity; for example, a HelpSubFile of
                // "X" gives helpSubFile "X.chm::", while helpFile gets only ".chm" appended.
                if (validIdentity)
                {
                    helpSubFile = (string)(identityInfo.HelpSubFile + ".chm::");
                    helpFile = (string)(identityInfo.HelpFile + ".chm");
                    // Looks up the keyword for the control panel topic, which Activated passes to
                    // F1HelpFilter.
                    helpKeyword = identityInfo.HelpKeyword("HelpID_ControlPanel");
                }

                // Hookup UI elements.
                pdaDetectorLampCounterControl1.RemotePDA = iRemotePDA;

                // Get assembly version.
                Assembly thisAssembly = this.GetType().Assembly;

				// Create the realtime updater.
				realtimeThread = new RealtimeThread(this);
				// GetStatusThread supplies the status object; Dispose removes this exact handler
				// pair again.
				realtimeThread.RealTimeThreadEvent +=new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				// DisplayStatusData receives the status data and redraws the panel; it catches and
				// logs its own exceptions.
				realtimeThread.DisplayStatusDataEvent+=new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

				// AddMenu binds PDAPlot's plot-properties and save handlers, and
				// InitializeComponent has already set Name to "PDADetectorTopForm", so this form
				// gets the plot-specific menu entries.
				topMenu = AddMenu(this);
				// The toolbar takes its height from this.Size, so the form's designer size must
				// already be applied.
				toolbar = AddToolbar(this);

				// Set the styles on our controls
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ControlBackground);
				// The plot gets the inset background so that it matches the surrounding readout
				// panels.
				ConsoleStyles.ChangeBackground(PDAPlot, BackgroundStyleType.Inset);
				ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.ControlBackground);
				ConsoleStyles.ChangeFont(topMenu, FontStyleType.Control);

				
				// The "as" cast yields null when the form manager for this instrument does not
				// implement ICompatibility, and SetCompatibility then receives null.
				PDAPlot.SetCompatibility(iRemotePDA.Name, Globals.GetFormManager(iRemotePDA.Name) as ICompatibility);
			}
			catch(Exception)
			{
			}
		}

		//---------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Updates are stopped and the thread's events unhooked before the base dispose, so
			// that no status pass touches controls that are being destroyed.
			try
			{
				// The plot's updates are stopped first, then the thread's.
				PDAPlot.EnableUpdates = false;
				realtimeThread.EnableUpdates = false;
				// Removing a newly created delegate works because delegate equality compares the
				// target object and the method, so it matches the one added in the constructor.
				realtimeThread.DisplayStatusDataEvent-=new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
				realtimeThread.RealTimeThreadEvent-=new RealtimeThread.RealTimeThreadHandler(GetStatusThread);

				//
				// Clean up any resources being used.
				//
				if (disposing)
				{
					// The designer container is null unless designer components were added to it.
					if (components != null)
					{
						components.Dispose();
					}
				}
				// Inside the try block, so any exception from the base dispose is swallowed along
				// with the others.
				base.Dispose(disposing);
			}

			catch
			{
			}

		}

		//---------------------------------------------------------------------
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDADetectorTopForm));
			this.label1 = new ElveZa.ConsoleLabel();
			this.LeakDetectedLabel = new ElveZa.ConsoleLabel();
			this.ledPanel = new ElveZa.ConsolePanel();
			this.LampLabel = new ElveZa.ConsoleLabel();
			this.PowerLabel = new ElveZa.ConsoleLabel();
			this.powerLed = new ElveZa.ConsoleStatusLED();
			this.lampLed = new ElveZa.ConsoleStatusLED();
			this.panel3 = new ElveZa.ConsolePanel();
			this.maxSpectralAbsLabel = new ElveZa.ConsoleLabel();
			this.shutterPosition = new ElveZa.ConsoleLabel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.CurrentConditionsLabel = new ElveZa.ConsoleLabel();
			this.nmLabel = new ElveZa.ConsoleLabel();
			this.AULabel = new ElveZa.ConsoleLabel();
			this.absorbance = new ElveZa.ConsoleLabel();
			this.wavelength = new ElveZa.ConsoleLabel();
			this.consolePanel1 = new ElveZa.ConsolePanel();
			this.pdaDetectorLampCounterControl1 = new ElveZa.PDALampCounterControl();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.PerformanceLabel = new ElveZa.ConsoleLabel();
			this.alarmText = new ElveZa.ConsoleLabel();
			this.stateText = new ElveZa.ConsoleLabel();
			this.PDAPlot = new ElveZa.StatusPlot();
			this.alarmHelp = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LampLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PowerLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.maxSpectralAbsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CurrentConditionsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nmLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AULabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.absorbance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
			this.consolePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pdaDetectorLampCounterControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PerformanceLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.GreenYellow;
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.Default;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Name = "label1";
			this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.label1.Offline = false;
			this.label1.WordWrap = false;
			// 
			// LeakDetectedLabel
			// 
			this.LeakDetectedLabel.BackColor = System.Drawing.Color.GreenYellow;
			this.LeakDetectedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.LeakDetectedLabel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
			this.LeakDetectedLabel.DecimalPlaces = -1;
			this.LeakDetectedLabel.Exclusive = false;
			resources.ApplyResources(this.LeakDetectedLabel, "LeakDetectedLabel");
			this.LeakDetectedLabel.ForeColor = System.Drawing.Color.Red;
			this.LeakDetectedLabel.Name = "LeakDetectedLabel";
			this.LeakDetectedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.LeakDetectedLabel.Offline = false;
			this.LeakDetectedLabel.WordWrap = false;
			// 
			// ledPanel
			// 
			resources.ApplyResources(this.ledPanel, "ledPanel");
			this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackground;
			this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
			this.ledPanel.Controls.Add(this.LampLabel);
			this.ledPanel.Controls.Add(this.PowerLabel);
			this.ledPanel.Controls.Add(this.powerLed);
			this.ledPanel.Controls.Add(this.lampLed);
			this.ledPanel.Exclusive = false;
			this.ledPanel.ForeColor = System.Drawing.Color.Red;
			this.ledPanel.Name = "ledPanel";
			this.ledPanel.Offline = false;
			this.ledPanel.RoundedCorners = true;
			// 
			// LampLabel
			// 
			this.LampLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.LampLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackground;
			this.LampLabel.ConsoleFontStyle = ElveZa.FontStyleType.MediumLabel;
			this.LampLabel.DecimalPlaces = -1;
			this.LampLabel.Exclusive = false;
			resources.ApplyResources(this.LampLabel, "LampLabel");
			this.LampLabel.ForeColor = System.Drawing.Color.Navy;
			this.LampLabel.Name = "LampLabel";
			this.LampLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.LampLabel.Offline = false;
			this.LampLabel.WordWrap = false;
			// 
			// PowerLabel
			// 
			this.PowerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.PowerLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackground;
			this.PowerLabel.ConsoleFontStyle = ElveZa.FontStyleType.MediumLabel;
			this.PowerLabel.DecimalPlaces = -1;
			this.PowerLabel.Exclusive = false;
			resources.ApplyResources(this.PowerLabel, "PowerLabel");
			this.PowerLabel.ForeColor = System.Drawing.Color.Navy;
			this.PowerLabel.Name = "PowerLabel";
			this.PowerLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.PowerLabel.Offline = false;
			this.PowerLabel.WordWrap = false;
			// 
			// powerLed
			// 
			resources.ApplyResources(this.powerLed, "powerLed");
			this.powerLed.Mode = ElveZa.LED.Mode.OffLine;
			this.powerLed.Name = "powerLed";
			// 
			// lampLed
			// 
			resources.ApplyResources(this.lampLed, "lampLed");
			this.lampLed.Mode = ElveZa.LED.Mode.OffLine;
			this.lampLed.Name = "lampLed";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.panel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.panel3.ConsoleFontStyle = ElveZa.FontStyleType.Default;
			this.panel3.Controls.Add(this.maxSpectralAbsLabel);
			this.panel3.Controls.Add(this.shutterPosition);
			this.panel3.Controls.Add(this.consoleLabel1);
			this.panel3.Controls.Add(this.CurrentConditionsLabel);
			this.panel3.Controls.Add(this.nmLabel);
			this.panel3.Controls.Add(this.AULabel);
			this.panel3.Controls.Add(this.absorbance);
			this.panel3.Controls.Add(this.wavelength);
			this.panel3.Exclusive = false;
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.ForeColor = System.Drawing.Color.Red;
			this.panel3.Name = "panel3";
			this.panel3.Offline = false;
			this.panel3.RoundedCorners = true;
			// 
			// maxSpectralAbsLabel
			// 
			this.maxSpectralAbsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.maxSpectralAbsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.maxSpectralAbsLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
			this.maxSpectralAbsLabel.DecimalPlaces = -1;
			this.maxSpectralAbsLabel.Exclusive = false;
			resources.ApplyResources(this.maxSpectralAbsLabel, "maxSpectralAbsLabel");
			this.maxSpectralAbsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.maxSpectralAbsLabel.Name = "maxSpectralAbsLabel";
			this.maxSpectralAbsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.maxSpectralAbsLabel.Offline = false;
			this.maxSpectralAbsLabel.WordWrap = false;
			// 
			// shutterPosition
			// 
			this.shutterPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.shutterPosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.shutterPosition.ConsoleFontStyle = ElveZa.FontStyleType.MediumValue;
			this.shutterPosition.DecimalPlaces = -1;
			this.shutterPosition.Exclusive = false;
			resources.ApplyResources(this.shutterPosition, "shutterPosition");
			this.shutterPosition.ForeColor = System.Drawing.Color.Navy;
			this.shutterPosition.Name = "shutterPosition";
			this.shutterPosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.shutterPosition.Offline = false;
			this.shutterPosition.WordWrap = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// CurrentConditionsLabel
			// 
			this.CurrentConditionsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.CurrentConditionsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.CurrentConditionsLabel.ConsoleFontStyle = ElveZa.FontStyleType.FormLabel;
			this.CurrentConditionsLabel.DecimalPlaces = -1;
			this.CurrentConditionsLabel.Exclusive = false;
			resources.ApplyResources(this.CurrentConditionsLabel, "CurrentConditionsLabel");
			this.CurrentConditionsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.CurrentConditionsLabel.Name = "CurrentConditionsLabel";
			this.CurrentConditionsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.CurrentConditionsLabel.Offline = false;
			this.CurrentConditionsLabel.WordWrap = false;
			// 
			// nmLabel
			// 
			this.nmLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nmLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.nmLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.nmLabel.DecimalPlaces = -1;
			this.nmLabel.Exclusive = false;
			resources.ApplyResources(this.nmLabel, "nmLabel");
			this.nmLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.nmLabel.Name = "nmLabel";
			this.nmLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.nmLabel.Offline = false;
			this.nmLabel.WordWrap = false;
			// 
			// AULabel
			// 
			this.AULabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.AULabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.AULabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.AULabel.DecimalPlaces = -1;
			this.AULabel.Exclusive = false;
			resources.ApplyResources(this.AULabel, "AULabel");
			this.AULabel.ForeColor = System.Drawing.Color.SlateGray;
			this.AULabel.Name = "AULabel";
			this.AULabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.AULabel.Offline = false;
			this.AULabel.WordWrap = false;
			// 
			// absorbance
			// 
			this.absorbance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.absorbance.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.absorbance.ConsoleFontStyle = ElveZa.FontStyleType.Value;
			this.absorbance.DecimalPlaces = 4;
			this.absorbance.Exclusive = false;
			resources.ApplyResources(this.absorbance, "absorbance");
			this.absorbance.ForeColor = System.Drawing.Color.Silver;
			this.absorbance.Name = "absorbance";
			this.absorbance.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.absorbance.Offline = true;
			this.absorbance.WordWrap = false;
			// 
			// wavelength
			// 
			this.wavelength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.wavelength.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.wavelength.ConsoleFontStyle = ElveZa.FontStyleType.AdjustableValueDigital;
			this.wavelength.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.wavelength.DecimalPlaces = 2;
			this.wavelength.Exclusive = false;
			resources.ApplyResources(this.wavelength, "wavelength");
			this.wavelength.ForeColor = System.Drawing.Color.Silver;
			this.wavelength.Name = "wavelength";
			this.wavelength.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.wavelength.Offline = true;
			this.wavelength.WordWrap = false;
			this.wavelength.Click += new System.EventHandler(this.SetWavelengthA);
			// 
			// consolePanel1
			// 
			this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.Default;
			this.consolePanel1.Controls.Add(this.pdaDetectorLampCounterControl1);
			this.consolePanel1.Controls.Add(this.consoleLabel2);
			this.consolePanel1.Exclusive = false;
			resources.ApplyResources(this.consolePanel1, "consolePanel1");
			this.consolePanel1.ForeColor = System.Drawing.Color.Red;
			this.consolePanel1.Name = "consolePanel1";
			this.consolePanel1.Offline = false;
			this.consolePanel1.RoundedCorners = true;
			// 
			// pdaDetectorLampCounterControl1
			// 
			this.pdaDetectorLampCounterControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.pdaDetectorLampCounterControl1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.pdaDetectorLampCounterControl1.ConsoleFontStyle = ElveZa.FontStyleType.Default;
			this.pdaDetectorLampCounterControl1.CounterValue = 11;
			this.pdaDetectorLampCounterControl1.Exclusive = false;
			resources.ApplyResources(this.pdaDetectorLampCounterControl1, "pdaDetectorLampCounterControl1");
			this.pdaDetectorLampCounterControl1.Name = "pdaDetectorLampCounterControl1";
			this.pdaDetectorLampCounterControl1.Offline = false;
			this.pdaDetectorLampCounterControl1.RemotePDA = null;
			this.pdaDetectorLampCounterControl1.Threshold = 0;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.FormLabel;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.WordWrap = false;
			// 
			// PerformanceLabel
			// 
			this.PerformanceLabel.BackColor = System.Drawing.Color.GreenYellow;
			this.PerformanceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.PerformanceLabel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
			this.PerformanceLabel.DecimalPlaces = -1;
			this.PerformanceLabel.Exclusive = false;
			resources.ApplyResources(this.PerformanceLabel, "PerformanceLabel");
			this.PerformanceLabel.ForeColor = System.Drawing.Color.Red;
			this.PerformanceLabel.Name = "PerformanceLabel";
			this.PerformanceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.PerformanceLabel.Offline = false;
			this.PerformanceLabel.WordWrap = false;
			// 
			// alarmText
			// 
			this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackground;
			this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.LargeLabel;
			this.alarmText.DecimalPlaces = -1;
			this.alarmText.Exclusive = false;
			resources.ApplyResources(this.alarmText, "alarmText");
			this.alarmText.ForeColor = System.Drawing.Color.Red;
			this.alarmText.Name = "alarmText";
			this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.alarmText.Offline = false;
			this.alarmText.WordWrap = false;
			// 
			// stateText
			// 
			this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackground;
			this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.MediumValue;
			this.stateText.DecimalPlaces = -1;
			this.stateText.Exclusive = false;
			resources.ApplyResources(this.stateText, "stateText");
			this.stateText.ForeColor = System.Drawing.Color.Navy;
			this.stateText.Name = "stateText";
			this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.stateText.Offline = false;
			this.stateText.WordWrap = false;
			// 
			// PDAPlot
			// 
			resources.ApplyResources(this.PDAPlot, "PDAPlot");
			this.PDAPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.PDAPlot.EnableUpdates = false;
			this.PDAPlot.FullMenu = true;
			this.PDAPlot.GridLinesPerMinorTick = false;
			this.PDAPlot.GridLineStyle = "NONE";
			this.PDAPlot.HoverTimePause = 5000;
			this.PDAPlot.HoverTimeStart = 1500;
			this.PDAPlot.InitialXml = null;
			this.PDAPlot.InWindowForm = true;
			this.PDAPlot.MaxPoints = 2000;
			this.PDAPlot.Name = "PDAPlot";
			this.PDAPlot.PenDataLine1 = System.Drawing.Color.Blue;
			this.PDAPlot.PenDataLine10 = System.Drawing.Color.Blue;
			this.PDAPlot.PenDataLine2 = System.Drawing.Color.Blue;
			this.PDAPlot.PenDataLine3 = System.Drawing.Color.Blue;
			this.PDAPlot.PenDataLine4 = System.Drawing.Color.Blue;
			this.PDAPlot.PenDataLine5 = System.Drawing.Color.Blue;
			this.PDAPlot.PenDataLine6 = System.Drawing.Color.Blue;
			this.PDAPlot.PenDataLine7 = System.Drawing.Color.Blue;
			this.PDAPlot.PenDataLine8 = System.Drawing.Color.Blue;
			this.PDAPlot.PenDataLine9 = System.Drawing.Color.Blue;
			this.PDAPlot.PlotId = null;
			this.PDAPlot.PlotImagePath = null;
			this.PDAPlot.PlotLabel = "";
			this.PDAPlot.PropPage = null;
			this.PDAPlot.SampleInterval = 0.001666667F;
			this.PDAPlot.SampleIntervalMs = 100;
			this.PDAPlot.SelectedGrobId = "";
			this.PDAPlot.SessionId = null;
			this.PDAPlot.StoreDrawDefInIso = true;
			this.PDAPlot.SystemName = null;
			this.PDAPlot.UseScrollBars = false;
			this.PDAPlot.VisibleChromatogramsXml = "";
			this.PDAPlot.WindowMinutes = 10;
			// 
			// alarmHelp
			// 
			this.alarmHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.alarmHelp, "alarmHelp");
			this.alarmHelp.Name = "alarmHelp";
			this.alarmHelp.TabStop = false;
			this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
			// 
			// PDADetectorTopForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.Controls.Add(this.alarmHelp);
			this.Controls.Add(this.PDAPlot);
			this.Controls.Add(this.alarmText);
			this.Controls.Add(this.stateText);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.ledPanel);
			this.Controls.Add(this.consolePanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PDADetectorTopForm";
			this.Tag = "PDA";
			this.TopMost = true;
			this.Deactivate += new System.EventHandler(this.PDADetectorTopForm_Deactivate);
			this.Load += new System.EventHandler(this.PDADetectorTopForm_Load);
			this.Activated += new System.EventHandler(this.PDADetectorTopForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.LampLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PowerLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.maxSpectralAbsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CurrentConditionsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nmLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AULabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.absorbance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
			this.consolePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pdaDetectorLampCounterControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PerformanceLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}


		//---------------------------------------------------------------------
		private void SetLeakDetected(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		//---------------------------------------------------------------------
		private void PDADetectorTopForm_Load(object sender, System.EventArgs e)
		{
		}

		//---------------------------------------------------------------------
		private void PDADetectorTopForm_Deactivate(object sender, System.EventArgs e)
		{
			// Losing focus stops both status polling and plotting; Activated turns them back on.
			realtimeThread.EnableUpdates = false;
			PDAPlot.EnableUpdates = false;
			//Cleanup to avoid re-activation of this form by F1.
			F1HelpFilter.SetDefaultHelpID();
		}

		//---------------------------------------------------------------------
		private void PDADetectorTopForm_Activated(object sender, System.EventArgs e)
		{
			// US30943 - F1 Help Implementation
			if (!initialized)
			{
				// Set before the setup below, so the setup is attempted only on the first
				// activation, even if it throws.
				initialized = true;

				string pdaName = iRemotePDA.InstrumentType;

				// The plot is set up only when both the global remote and this detector's proxy
				// exist.
				if (Globals.s_IRemote != null && iRemotePDA != null)
				{
					// The compatibility layer supplies the name under which the plot subscribes to
					// this detector's data.
					pdaName = PDAGlobals.Compat(iRemotePDA.Name).PDAName;

					// The plot's own full context menu is turned off, since AddMenu already adds
					// Plot Properties, Save and Print entries to the form's menu.
					PDAPlot.FullMenu = false;
					// The plot is initialized for exactly one instrument name and uses the current
					// global pressure units and conversion factor.
					PDAPlot.Initialize(Globals.s_IRemote, new string[] { pdaName }, Globals.PressureUnits, Globals.PressureConversionFactor);

					// Must be configured after plot is initialized
					PDAPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(PDAPlot_ZoomChanged);
					// A direct call sets the initial toolbar state; at zoom depth 0, Full View and
					// Zoom Out start disabled.
					PDAPlot_ZoomChanged(PDAPlot, EventArgs.Empty);
				}
			}
			else
			{
				// On later activations only the pressure units are refreshed, in case the global
				// setting changed while the form was inactive.
				PDAPlot.SetPressureConversion(Globals.PressureUnits, Globals.PressureConversionFactor);
			}

			// Updates are turned on again on every activation, undoing Deactivate.
			PDAPlot.EnableUpdates = true;
			realtimeThread.EnableUpdates = true;
			// Registers this form's panel topic so that F1 opens its help page while the form is
			// active.
			F1HelpFilter.SetHelpID(this, PDADetectorTopForm.helpSubFile, helpKeyword, PDADetectorTopForm.helpFile);
		}

		//---------------------------------------------------------------------
		private void GetStatusThread(out object statusObject)
		{
			// Defaults to null, so a failed fetch makes DisplayStatusData switch both LEDs to
			// offline instead of parsing.
			statusObject = null;

			try
			{
				// Fetches the status for the lazily resolved InstrumentID.
				statusObject = InstrumentGlobals<IRemotePDA>.StatusXml(InstrumentID);
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		//---------------------------------------------------------------------
		private void DisplayStatusData(Object oStatusXml)
		{
			try
			{
				// These localized enumeration strings are compared with the text in the status
				// XML, so states match only when the packet carries exactly these strings.
				string systemStateInitializing = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
				string systemStateIdle =  Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
				string systemStateGettingReady = Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
				string systemStateRunning = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
				string systemStateError = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
				string defaultError = Resources.GetString("Error_PDAError");

				// The lamp states are matched the same way; only LampOn sets isLampOn, and Warmup
				// and Lighting are the states that keep the absorbance readout visible.
				string lampStateOn = Resources.GetICSEnumeration("tLampState", "LampOn_3");
				string lampStateOff = Resources.GetICSEnumeration("tLampState", "LampOff_0");
				string lampStateLighting = Resources.GetICSEnumeration("tLampState", "LampLighting_1");
				string lampStateWarmup = Resources.GetICSEnumeration("tLampState", "LampWarmup_2");
				
				string diodeArrayNotConnected = Resources.GetString("PDAControlPanel_NotConnected");

				string stateDelimiter = Resources.GetString("State_Delimiter");
				// IsExclusive matches only the exact lowercase text "true"; any other text counts
				// as not exclusive.
				string sTrue = "true";
				string sFunctionFID = Resources.GetICSEnumeration("tFunction", "Fid_Function_1001");
				string sFunctionDiagFID = Resources.GetICSEnumeration("tFunction", "Fid_Diagnostic_1");

				// Set our OFFLINE flag.
				bool isOffline = !InstrumentGlobals<IRemotePDA>.IsOnline(InstrumentID);
				// Offline must be set before SetPDALeds, which reads f.Offline to choose the power
				// LED mode.
				this.Offline = isOffline;
				toolbar.SetOffline("PDA", isOffline);
				// Image index 1 when the plot is updating and 0 when it is paused, so a toggle
				// from realtimeUpdate_Click shows up on the next status pass.
				toolbar.SetButtonImage(ConsoleToolBar.ToolButton.DLSPlot, PDAPlot.EnableUpdates ? 1 : 0);
				// The plot toggle is usable only while the instrument is online.
				toolbar.EnableButton(ConsoleToolBar.ToolButton.DLSPlot, !Offline);

				// A null packet skips all parsing and only turns both LEDs to offline, leaving the
				// readouts as they were.
				if (oStatusXml != null)
				{
					string statusXml = (string) oStatusXml;
					XmlDocument xmlDoc = new XmlDocument();
					// Malformed XML throws here; the outer catch logs it, and the rest of the
					// panel keeps the previous pass's values.
					xmlDoc.LoadXml(statusXml);

					XmlNode xmlRootNode = xmlDoc.DocumentElement;

					// Determine the onboard flow cell ID information's accessibility status.

					bool instrumentHasFCID = false;

					try
					{ 
						// If the compatibility lookup throws, the detector is treated as having no
						// flow cell ID device.
						instrumentHasFCID = PDAGlobals.Compat(this.iRemotePDA.Name).SupportsFlowCellMemDevice;
					}
					catch
					{ 
					}

					// HasFlowCellID is read only for detectors that support the device; a missing
					// element throws into the outer catch.
					if (instrumentHasFCID)
						flowCellMemDeviceCurrentlyAccessible = Convert.ToBoolean(xmlRootNode["HasFlowCellID"].InnerText);
					else
						flowCellMemDeviceCurrentlyAccessible = false;

					// Extract remaining information from status packet.

					string exclusiveString = xmlRootNode["IsExclusive"].InnerText;
					// Each indexer returns null for a missing element, so reading InnerText on it
					// throws, and the outer catch logs the error and leaves the rest of this pass
					// undone.
					string stateString = xmlRootNode["State"].InnerText;
					string functionString = xmlRootNode["Function"].InnerText;
					string functionText = xmlRootNode["FunctionTextID"].InnerText;

					lampState = xmlRootNode["Lamp"].InnerText;
					string ledStatus = xmlRootNode["LedState"].InnerText;
					string absorbanceValue = xmlRootNode["Absorbance"].InnerText;
					string wavelengthValue = xmlRootNode["Wavelength"].InnerText;
					string shutter = xmlRootNode["FilterPosition"].InnerText;
					string lampHours = xmlRootNode["LampHours"].InnerText;
					string lampThreshold = xmlRootNode["LampHoursThreshold"].InnerText;

					// Exact string comparison with the localized LampOn text decides isLampOn.
					isLampOn = (lampState == lampStateOn);
					
					bool isExclusive = (exclusiveString == sTrue);
					// Exclusivity is cached only while online, so a connecting or offline packet
					// does not overwrite the last known value.
					if (!isOffline)
						Exclusive = isExclusive; // we are not in the process of connecting to instrument, so cache the exclusivity status 

					// Power LED follows Offline; lamp LED follows the LedState element.
					SetPDALeds(this, xmlDoc, powerLed, lampLed);

					// Set LampControl
					PDAGlobals.SetLampControl(toolbar, isOffline, xmlRootNode, InstrumentID);

					// Lighting, warming, or not on.

					bool isMaxSpectraAbsorbance = (isLampOn == false ||
						stateString != systemStateRunning);
					
					// Lamp not on, or the system not running: the absorbance field shows the lamp
					// state text in a smaller font, and the wavelength and units are hidden.
					if (isMaxSpectraAbsorbance)
					{
						absorbance.ConsoleFontStyle = FontStyleType.SmallValue;
						absorbance.TruncatedText = lampState;

						maxSpectralAbsLabel.Visible = false;
						AULabel.Visible = false;
						nmLabel.Visible = false;
						wavelength.Visible = false;

						// Only the warm-up and lighting states keep the field visible; for
						// example, a lamp that is off hides the field and clears its caption.
						if (lampState == lampStateWarmup || lampState == lampStateLighting)
						{
							absorbance.Visible = true;
						}
						else
						{
							absorbance.Visible = false;
						}


						// The caption is shown, with the lamp-state title, only when the field
						// itself is visible.
						if (absorbance.Visible)
						{
							maxSpectralAbsLabel.Visible = true;
							maxSpectralAbsLabel.Text = Resources.GetString("PDADetectorTopForm_LampState");
						}
						else
						{
							maxSpectralAbsLabel.Text = "";
						}
					}
					else // We are on an running
					{
						// Lamp on and running: shows the maximum spectral absorbance value with
						// its AU and nm units, using the packet's text as it stands.
						maxSpectralAbsLabel.Visible = true;
						maxSpectralAbsLabel.Text = Resources.GetString("PDADetectorTopForm_MaxSpectralAbs");
						AULabel.Visible = true;
						nmLabel.Visible = true;
						wavelength.Visible = true;
						absorbance.Visible = true;
						absorbance.ConsoleFontStyle = FontStyleType.Value;
						absorbance.Text = absorbanceValue;
						wavelength.Text = wavelengthValue;
					}

					// SampleInfo
					shutterPosition.Text = shutter;

					// Asks the lamp counter control to refresh itself; it was given iRemotePDA in
					// the constructor.
					pdaDetectorLampCounterControl1.UpdateControl();


					// State (reserved areas)
					isInitializing = false;
					// The state fields are cleared first so that each branch below starts blank.
					stateText.TruncatedText = "";
					alarmText.TruncatedText = "";

					if (stateString == systemStateError)
					{
						// The alarm details sit in the LedAlarm element; an empty Text falls back
						// to the generic localized error.
						XmlNode alarmNode = xmlRootNode["LedAlarm"];

						if (alarmNode["Text"].InnerText != "")
						{
							alarmText.TruncatedText = alarmNode["Text"].InnerText;
							// US30943 - To retrieve the alarm ID for the help file invocation through help button
							alarmID = PDAGlobals.Compat(this.iRemotePDA.Name).IsServer150(true) ? Convert.ToInt16(alarmNode["TypeValue"].InnerText) : -1;
							alarmHelp.Visible = (alarmID == -1 ? false : true);
						}
						else
						{
							// With no alarm text, the generic error has no help page, so the icon
							// is hidden, but alarmID keeps its last value; alarmHelp_Click can
							// only run while the icon is visible.
							alarmText.TruncatedText = defaultError;
							alarmHelp.Visible = false;
						}

						stateText.TruncatedText = stateString;
					}
					
					else if (stateString == systemStateGettingReady)
					{
						// Getting Ready shows the state, then the delimiter, then the function
						// text.
						stateText.TruncatedText = stateString + stateDelimiter + functionText;
						alarmText.TruncatedText = "";
						alarmHelp.Visible = false;
					}
					
					else if (stateString == systemStateRunning)
					{
						// For the FID function, MbfCountdown is parsed with invariant culture; for
						// example, "12.5" shows state plus function text, while "0", a negative
						// value or unparsable text shows the state alone.
						if (functionString == sFunctionFID)
						{
							string mbfCountdown = xmlRootNode["MbfCountdown"].InnerText;

							double mbf;
							if (Double.TryParse(mbfCountdown, System.Globalization.NumberStyles.Float,
												System.Globalization.NumberFormatInfo.InvariantInfo,
												out mbf) == true &&
								mbf > 0.0)
							{
								stateText.TruncatedText = stateString + stateDelimiter + functionText;
							}
							else
							{
								stateText.TruncatedText = stateString;
							}

						}
						else if (functionString == sFunctionDiagFID)
						{
							// The diagnostic FID function shows only its function text.
							stateText.TruncatedText = functionText;
						}
						else
						{
							// Any other running function shows the function name, the delimiter
							// and the function text.
							stateText.TruncatedText = functionString + stateDelimiter + functionText;
						}
						alarmText.TruncatedText = "";
						alarmHelp.Visible = false;
					}

					else if (stateString == systemStateInitializing)
					{
						// Initializing shows the function text and sets isInitializing, which
						// enables the Minimize Initialization menu item.
						stateText.TruncatedText = functionText;
						alarmText.TruncatedText = "";
						alarmHelp.Visible = false;
						isInitializing = true;
					}

					else if (stateString == systemStateIdle)
					{
						stateText.TruncatedText = functionText;
						alarmText.TruncatedText = "";
						alarmHelp.Visible = false;
					}
					else
					{
						// Any state not listed above is shown as its raw text, with no alarm.
						stateText.TruncatedText = stateString;
						alarmText.TruncatedText = "";
						alarmHelp.Visible = false;
					}
				}
				else
					SetPDALeds(this, null, powerLed, lampLed);

			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		//---------------------------------------------------------------------
		private void SetWavelengthA(object sender, System.EventArgs e)
		{
			// Does nothing unless the last status packet reported the lamp on; the dialog is set
			// up for whole-number wavelengths in the range 190 to 700.
			if (isLampOn)
			{
				IPDAFormManagerCompatibility theCompat = PDAGlobals.Compat(this.iRemotePDA.Name);

				ParameterForm parameterDialog = new ParameterForm(PDADetectorTopForm.helpSubFile, @"Preparing_the_PDA_Detector/setting_wavelengths.htm");

				parameterDialog.Text = theCompat.ProductName;
				parameterDialog.Instrument = Resources.GetString("SetWavelengthA_Instrument");
				parameterDialog.Prompt = Resources.GetString("SetWavelengthA_Prompt");
				parameterDialog.Units = Resources.GetString("Wavelength_Units");
				parameterDialog.DecimalPlaces = 0;
				parameterDialog.SetRange(190, 700);
			}
		}


		//---------------------------------------------------------------------
		private void statusLed_Click(object sender, System.EventArgs e)
		{
		}

		//---------------------------------------------------------------------
		private void MenuItemConfig(object sender, System.EventArgs e)
		{
			((Crownwood.DotNetMagic.Menus.MenuCommand) sender).Enabled = iRemotePDA.IsOnLine && !iRemotePDA.IsExclusive;
		}

		//---------------------------------------------------------------------
		private void MenuItemNotExclusive(object sender, System.EventArgs e)
		{
			((Crownwood.DotNetMagic.Menus.MenuCommand) sender).Enabled = !iRemotePDA.IsExclusive;
		}

		//---------------------------------------------------------------------
		private void MenuItemOnlineOffline(object sender, System.EventArgs e)
		{
			((Crownwood.DotNetMagic.Menus.MenuCommand) sender).Enabled = iRemotePDA.IsOnLine;
		}

		//---------------------------------------------------------------------
		private void MenuItemAvailable(object sender, System.EventArgs e)
		{
			((Crownwood.DotNetMagic.Menus.MenuCommand) sender).Enabled = iRemotePDA.IsAvailable;
		}

		//---------------------------------------------------------------------
		private void troubleshootMinimizeInit_Update(object sender, System.EventArgs e)
		{
			((Crownwood.DotNetMagic.Menus.MenuCommand) sender).Enabled = isInitializing;
		}

		//---------------------------------------------------------------------
		public ConsoleToolBar AddToolbar(Form f)
		{
			// This local variable hides the field of the same name; the constructor stores the
			// return value in the field.
			ConsoleToolBar toolbar;
			// On UPLC systems the toolbar omits the Calibrate Home button and its separator; the
			// other buttons appear in the same order.
			if (Globals.systemStyle.Type == SystemTypes.UPLC)
			{
				toolbar = new ElveZa.ConsoleToolBar(this.Size,
					new ConsoleToolBar.ToolButton[] {
														ConsoleToolBar.ToolButton.None,
														ConsoleToolBar.ToolButton.Separator,
														ConsoleToolBar.ToolButton.DLSCalibrateWavelength,
														ConsoleToolBar.ToolButton.Separator,
														ConsoleToolBar.ToolButton.DLSPlot,
														ConsoleToolBar.ToolButton.DLSFullView,
														ConsoleToolBar.ToolButton.DLSZoomOut
													});
			}
			else
			{
				toolbar = new ElveZa.ConsoleToolBar(this.Size,
					new ConsoleToolBar.ToolButton[] {
														ConsoleToolBar.ToolButton.None,
														ConsoleToolBar.ToolButton.Separator,
														ConsoleToolBar.ToolButton.DLSCalibrateWavelength,
														ConsoleToolBar.ToolButton.Separator,
														ConsoleToolBar.ToolButton.DLSCalibrateHome,
														ConsoleToolBar.ToolButton.Separator,
														ConsoleToolBar.ToolButton.DLSPlot,
														ConsoleToolBar.ToolButton.DLSFullView,
														ConsoleToolBar.ToolButton.DLSZoomOut
													});
			}

			// The width stays as the toolbar chose it, and the height is stretched to the form's
			// height.
			toolbar.Size = new System.Drawing.Size(toolbar.Width, this.Height);
			f.Controls.Add(toolbar);

			// The DLSCalibrateWavelength button is used as the lamp on/off control: its tag,
			// tooltip and delegate all point at lamp handling.
			toolbar.SetButtonTag(ConsoleToolBar.ToolButton.DLSCalibrateWavelength, "PDA_SetLamp");
			toolbar.SetButtonTooltip(ConsoleToolBar.ToolButton.DLSCalibrateWavelength, Resources.GetString("PDASystemLampButton"));

			// The leftmost button calls the shared stop-flow handler.
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.None, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.DLSCalibrateHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
			// The plot button pauses or resumes plotting, and DisplayStatusData updates its image
			// to match.
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.DLSPlot, new ConsoleToolBar.ToolButtonDelegate(realtimeUpdate_Click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.DLSFullView, new ConsoleToolBar.ToolButtonDelegate(fullView_Click));
			// Full View and Zoom Out are enabled by PDAPlot_ZoomChanged according to the zoom
			// depth.
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.DLSZoomOut, new ConsoleToolBar.ToolButtonDelegate(zoomOut_Click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.DLSCalibrateWavelength, new ConsoleToolBar.ToolButtonDelegate(OnSetLamp));

			toolbar.SetButtonImage(ConsoleToolBar.ToolButton.DLSLamp, 0);
			return toolbar;
		}
		
		//---------------------------------------------------------------------
		public override Crownwood.DotNetMagic.Menus.MenuControl AddMenu(Form f)

		{
			// Build a menu.
			Crownwood.DotNetMagic.Menus.MenuControl menu;
			// The menu takes the form's background color so that it blends with the panel.
			menu = Globals.CreateMenu();
			menu.BackColor = f.BackColor;

			// Control Menu.
			Crownwood.DotNetMagic.Menus.MenuCommand m1, m2;
			Crownwood.DotNetMagic.Menus.MenuCommand MenuControl;
			MenuControl = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Control"));
			menu.MenuCommands.Add(MenuControl);

			MenuControl.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
																								 m1 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_SetLamp"), new System.EventHandler(OnSetLamp)),
																								 new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
																								 m2 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ResetPDA"), new System.EventHandler(OnMenuResetPDA))
																							 });
			// Set Lamp is enabled only while the detector reports itself available; Reset is
			// enabled only while it is not exclusive.
			m1.Update += new EventHandler(this.MenuItemAvailable);
			m2.Update += new System.EventHandler(this.MenuItemNotExclusive);

			// Configure menu.
			Crownwood.DotNetMagic.Menus.MenuCommand MenuConfigure;
			MenuConfigure = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Configure"));
			menu.MenuCommands.Add(MenuConfigure);

			Crownwood.DotNetMagic.Menus.MenuCommand m5, m6, m7;
			// The plot-properties entry is added only for this form's own name, because it binds
			// to this form's PDAPlot.
			if (f.Name == "PDADetectorTopForm") 
			{
				MenuConfigure.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
																									   m6 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Preferences"), new System.EventHandler(preferences_Click)),
																									   m7 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ConfigFlowCell"), new System.EventHandler(configFlowCell_Click)),
																									   new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
																									   m5 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new System.EventHandler(OnMenuShowInfo)),
																									   new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_PlotProperties"), new System.EventHandler(PDAPlot.MenuClickPlotProperties))
																								   });
			} 
			else 
			{
				MenuConfigure.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
																									   m6 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Preferences"), new System.EventHandler(preferences_Click)),
																									   m7 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ConfigFlowCell"), new System.EventHandler(configFlowCell_Click)),
																									   new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
																									   m5 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new System.EventHandler(OnMenuShowInfo))
																								   });
			}

			// Preferences is visible when the detector supports temperature control, a lamp memory
			// device or a flow cell memory device; flow-cell configuration is visible only in
			// service mode with the device accessible.
			m6.Update += new System.EventHandler(this.preferences_Visible);
			m7.Update += new System.EventHandler(this.flowCellMemAccessibility_Visible);

			// Module information is enabled only while the detector is online.
			m5.Update += new System.EventHandler(this.MenuItemOnlineOffline);

			// Maintain menu.
			Crownwood.DotNetMagic.Menus.MenuCommand MenuMaintain;
			MenuMaintain = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Maintain"));
			menu.MenuCommands.Add(MenuMaintain);

			Crownwood.DotNetMagic.Menus.MenuCommand m3, m4, m10, m50;
			MenuMaintain.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
																								 m3 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ChangeLamp"), new System.EventHandler(OnMaintainLamp)),
																								 m10 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ReadEnergy"), new System.EventHandler(OnReadEnergy)),
																								 m50 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_VerifyCalibration"), new System.EventHandler(OnVerifyCalibration)),
																								 new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
																								 m4 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new System.EventHandler(OnAddLogEntry))
																							 });
			// All three maintenance actions that talk to the detector are enabled only while it is
			// available; Create Log Entry is always enabled.
			m3.Update += new System.EventHandler(this.MenuItemAvailable);
			m10.Update += new System.EventHandler(MenuItemAvailable);
			m50.Update += new System.EventHandler(MenuItemAvailable);

			// Troubleshoot Menu.
			Crownwood.DotNetMagic.Menus.MenuCommand MenuTroubleshoot;
			MenuTroubleshoot = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Troubleshoot"));
			menu.MenuCommands.Add(MenuTroubleshoot);

			Crownwood.DotNetMagic.Menus.MenuCommand m8, m11, m12, m13, m18, m20, m17;
			MenuTroubleshoot.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
																									  m8 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_RearPanel")),
																									  m11 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_MercuryCalibration"), new System.EventHandler(OnMercuryCalibration)),
																									  m12 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ErbiumCalibration"), new System.EventHandler(OnErbiumCalibration)),
																									  m13 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_RecallSetCalConst"), new System.EventHandler(OnRecallSetCalibrationConst)),
																									  m20 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_NoiseAndDrift"), new System.EventHandler(troubleshootNoiseAndDrift_Click)),
																									  m17 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ResetNVRam"), new System.EventHandler(troubleshootResetNVRam_Click)),
																									  m18 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_MinimizeInitialization")),
																									  new Crownwood.DotNetMagic.Menus.MenuCommand("-")
																								  });
			// Rear Panel gets its click handler attached separately instead of through the
			// constructor, with the same effect.
			m8.Click += new System.EventHandler(this.OnRearPanel);
																			
			// Two Update handlers run in turn: one limits visibility to service mode, the other
			// limits enabling to detector availability.
			m11.Update += new System.EventHandler(this.serviceModeOnly_Visible);
			m11.Update += new System.EventHandler(this.MenuItemAvailable);

			m12.Update += new System.EventHandler(this.MenuItemAvailable);
			m13.Update += new System.EventHandler(this.MenuItemAvailable);

			m8.Update += new System.EventHandler(this.MenuItemAvailable);

			m17.Update += new System.EventHandler(this.serviceModeOnly_Visible);
			m17.Update += new System.EventHandler(this.MenuItemAvailable);

			m20.Update += new System.EventHandler(this.serviceModeOnly_Visible);
			m20.Update += new System.EventHandler(this.MenuItemAvailable);

			// Minimize Initialization gets two Update handlers, availability and then
			// isInitializing, and the second one's value is the one left on the item.
			m18.Update += new System.EventHandler(this.MenuItemAvailable);
			m18.Update += new System.EventHandler(troubleshootMinimizeInit_Update);
			m18.Click += new System.EventHandler(this.troubleshootMinimizeInit_Click);

			// Save Plot and Print Plot rely on this form's PDAPlot, so they are added only for
			// this form.
			if (f.Name == "PDADetectorTopForm")
			{
				Crownwood.DotNetMagic.Menus.MenuCommand troublShoot;
				troublShoot = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_SavePlotFile"), new System.EventHandler(PDAPlot.MenuClickSaveAs));
				
				Crownwood.DotNetMagic.Menus.MenuCommand printPlot;
				printPlot = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_PrintPlot"), new System.EventHandler(print_Click));

				MenuTroubleshoot.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
																										  troublShoot,
																										  printPlot,
																										  new Crownwood.DotNetMagic.Menus.MenuCommand("-")
																									  });
			}

			// Shared service-mode entries are appended after this detector's own troubleshooting
			// items.
			Globals.AddServiceMenuItems(MenuTroubleshoot);

			// The shared Help menu comes last, so it appears at the right of the menu bar.
			Globals.AddHelpMenu(menu);

			// The menu is added to the form's controls before it is returned, as AddToolbar does
			// with the toolbar.
			f.Controls.Add(menu);
			return menu;
		}

		//---------------------------------------------------------------------
		public override ConsoleToolBar ToolBar
		{
			get
			{
				// Returns the toolbar built in the constructor; it is null on a form made by the
				// parameterless constructor.
				return toolbar;
			}
		}

		// Private part
		//---------------------------------------------------------------------
		public string InstrumentID
		{
			get
			{
				try
				{
					// Resolved once from iRemotePDA.Name; if that throws, an empty string is
					// returned, and the lookup is tried again on the next call.
					if (String.IsNullOrEmpty (instrumentID))
					{
						if (this.iRemotePDA != null)
							this.instrumentID = this.iRemotePDA.Name;
					}
				}
				catch
				{ 
				}
				return this.instrumentID;
			}
		}

		//---------------------------------------------------------------------
		protected void OnMenuResetPDA(object sender, System.EventArgs e)
		{
			// Sends the reset straight to the remote; the menu enables this item only while the
			// detector is not exclusive.
			this.iRemotePDA.ResetPDA();
		}

		//---------------------------------------------------------------------
		protected void OnMenuScan(object sender, System.EventArgs e)
		{
			RequestExWrap request = new RequestExWrap(new PDANewScan(this.iRemotePDA), this.iRemotePDA);
			request.Execute();
			PDAGlobals.Compat(this.iRemotePDA.Name).ResetAllDiagnostics();
		}

		//---------------------------------------------------------------------
		protected void OnMenuShowInfo(object sender, System.EventArgs e)
		{
			string serialNumber = "";
			string firmwareVersion = "";
			string fctmemver = "";
			string ics_version = "";
			// Reads the detector's configuration XML; when it is null or empty, the dialog shows
			// blank serial, firmware and checksum fields.
			string fctPumpConfigResponse = PDAGlobals.Compat(this.iRemotePDA.Name).PDAConfig;

			if (fctPumpConfigResponse != null && fctPumpConfigResponse != "")
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(fctPumpConfigResponse);
	
				XmlNode rootNode = doc.DocumentElement;

				// Any missing element throws here, and the handler has no catch of its own.
				serialNumber = rootNode["SerialNumber"].InnerText;
				firmwareVersion = rootNode["FirmwareVersion"].InnerText;
				fctmemver = rootNode["Checksum"].InnerText;
				ics_version = rootNode["IcsVersion"].InnerText;
			}

			// Client and server versions come from the compatibility layer, not from the
			// configuration XML.
			string embeddedVersion = PDAGlobals.Compat(this.iRemotePDA.Name).ClientVersion;
			string resomanVersion = PDAGlobals.Compat(this.iRemotePDA.Name).ServerVersion;
			ModuleInformation infoDlg = new ModuleInformation(serialNumber, firmwareVersion, fctmemver, embeddedVersion, resomanVersion);
			infoDlg.Text = Resources.GetString("ModuleInfo_Caption");

			// Only OK sends the serial number entered in the dialog back to the detector.
			if (infoDlg.ShowDialog() == DialogResult.OK)
			{
				this.iRemotePDA.SetSerialNumber(infoDlg.NewSerialNumber);
			}
		}

		//---------------------------------------------------------------------
		protected void OnMaintainLamp(object sender, System.EventArgs e)
		{
			// Lamp replacement runs as a request through RequestExWrap and, unlike the calibration
			// actions, does not reset diagnostics afterward.
			RequestExWrap request = new RequestExWrap(new PDAChangeLamp(this.iRemotePDA), this.iRemotePDA);
			request.Execute();
		}

		//---------------------------------------------------------------------
		protected void OnCalibrate(object sender, System.EventArgs e)
		{
			RequestExWrap request = new RequestExWrap(new PDACalibrateWavelength(this.iRemotePDA), this.iRemotePDA);
			request.Execute();
			PDAGlobals.Compat(this.iRemotePDA.Name).ResetAllDiagnostics();
		}

		//---------------------------------------------------------------------
		protected void OnAddLogEntry(object sender, System.EventArgs e)
		{
			// Opens the log entry dialog with this detector already selected.
			AddLogEntry request  = new AddLogEntry();
			request.SelectedInstrument = this.iRemotePDA.Name;
			request.ShowDialog();
		}

		//---------------------------------------------------------------------
		protected void OnReadEnergy(object sender, System.EventArgs e)
		{
			// The service-mode flag is passed to the energy reading so that it can act differently
			// in service mode; diagnostics are reset once the request returns.
			RequestExWrap request = new RequestExWrap(new PDAReadEnergy(this.iRemotePDA, Globals.isServiceMode), this.iRemotePDA);
			request.Execute();
			PDAGlobals.Compat(this.iRemotePDA.Name).ResetAllDiagnostics();
		}

		//---------------------------------------------------------------------
		protected void OnMercuryCalibration(object sender, System.EventArgs e)
		{
			// After each calibration or diagnostic request, the compatibility layer's diagnostics
			// are reset.
			RequestExWrap request = new RequestExWrap(new PDAMercuryCalibration(this.iRemotePDA), this.iRemotePDA);
			request.Execute();
			PDAGlobals.Compat(this.iRemotePDA.Name).ResetAllDiagnostics();
		}

		//---------------------------------------------------------------------
		protected void OnErbiumCalibration(object sender, System.EventArgs e)
		{
			RequestExWrap request = new RequestExWrap(new PDAErbiumCalibration(this.iRemotePDA, Globals.isServiceMode), this.iRemotePDA);
			request.Execute();
			PDAGlobals.Compat(this.iRemotePDA.Name).ResetAllDiagnostics();
		}

		//---------------------------------------------------------------------
		protected void OnRecallSetCalibrationConst(object sender, System.EventArgs e)
		{
			// The recall/set calibration constants request receives the service-mode flag, and
			// diagnostics are not reset afterward.
			RequestExWrap request = new RequestExWrap(new RecallSetCalConstants(this.iRemotePDA, Globals.isServiceMode), this.iRemotePDA);
			request.Execute();
		}

		//---------------------------------------------------------------------
		protected void troubleshootResetNVRam_Click(object sender, System.EventArgs e)
		{
			if (this.iRemotePDA != null)
			{
				string msg = Resources.GetString("ResetNVRam_Warning");

				// The NVRAM reset is sent only after the user answers Yes in the confirmation box.
				if (AcquityMessageBox.Show(2, msg, Resources.GetString("ResetNVRam_Caption"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
					this.iRemotePDA.ResetNVRam();
			}
		}

		//---------------------------------------------------------------------
		protected void OnRearPanel(object sender, System.EventArgs e)
		{
			// Detectors with reduced I/O get the reduced rear panel request; all others get the
			// full one.
			if (PDAGlobals.Compat(this.iRemotePDA.Name).SupportsReducedIO)
			{
				RequestExWrap request = new RequestExWrap(new PDARearPanelReduced(this.iRemotePDA), iRemotePDA);
				request.Execute();
			}
			else
			{
				RequestExWrap request = new RequestExWrap(new PDARearPanel(this.iRemotePDA), iRemotePDA);
				request.Execute();
			}
		}

		//---------------------------------------------------------------------
		public void OnSetLamp(object sender, System.EventArgs e)
		{
			// Passes the lamp state from the last status packet, so SetLamp acts on what the panel
			// last displayed.
			PDAGlobals.SetLamp(this.iRemotePDA, this.isLampOn);
		}

		//----------------------------------------------------------------------------------------
		private void configFlowCell_Click(object sender, System.EventArgs e)
		{
			FlowCellData flowCellConfigDlg = new FlowCellData(this.iRemotePDA);
			flowCellConfigDlg.ShowDialog();
		}

		//----------------------------------------------------------------------------------------
		private void preferences_Click(object sender, System.EventArgs e)
		{
			// Created before the null check; when there is no remote, the dialog is never shown.
			PDAPreferences dlg = new PDAPreferences(this.iRemotePDA);

			if (this.iRemotePDA != null)
			{
				bool bFlag = true;

				bool supportTempController = false;
				// Each capability probe that throws counts as unsupported, so that setting is
				// neither preloaded nor written back.
				try
				{
					supportTempController = PDAGlobals.Compat(this.iRemotePDA.Name).SupportsTempControl;
				}
				catch
				{
				}
				
				if (supportTempController)
				{
					// -1 stays only if the read fails, and then the dialog keeps its own default.
					Int32 tempCtrlSetting = -1;
					bFlag = PDAGlobals.Compat(this.iRemotePDA.Name).GetTemperatureControllerSetting(out tempCtrlSetting);
					// The dialog is preloaded only when the read reports success.
					if (bFlag)
						dlg.TemperatureControllerSetting = tempCtrlSetting;
				}

				bool LMDSupported = false;
				try
				{
					LMDSupported = PDAGlobals.Compat(this.iRemotePDA.Name).SupportsLampMemDevice;
				}
				catch
				{
				}
				
				if (LMDSupported)
				{
					bool reqLampMemDev = false;
					bFlag = PDAGlobals.Compat(this.iRemotePDA.Name).GetLampMemDevRequired(out reqLampMemDev);
					if (bFlag)
						dlg.RequireLampMemDevice = reqLampMemDev;
				}

				bool FCMDSupported = false;
				try
				{
					FCMDSupported = PDAGlobals.Compat(this.iRemotePDA.Name).SupportsFlowCellMemDevice;
				}
				catch
				{
				}
				
				if (FCMDSupported)
				{
					bool reqFlowCellMemDev = false;
					bFlag = PDAGlobals.Compat(this.iRemotePDA.Name).GetFlowCellMemDevRequired(out reqFlowCellMemDev);
					if (bFlag)
						dlg.RequireFlowCellMemDevice = reqFlowCellMemDev;
				}

				// On OK, only the settings this detector supports are written back, each as read
				// from the dialog; Cancel writes nothing.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					if (supportTempController)
					{
						Int32 tempCtrlSetting = dlg.TemperatureControllerSetting;
						PDAGlobals.Compat(this.iRemotePDA.Name).SetTemperatureControllerSetting(tempCtrlSetting);
					}

					if (LMDSupported)
					{
						bool reqLampMemDev = dlg.RequireLampMemDevice;
						PDAGlobals.Compat(this.iRemotePDA.Name).SetLampMemDevRequired(reqLampMemDev);
					}

					if (FCMDSupported)
					{
						bool reqFlowCellMemDev = dlg.RequireFlowCellMemDevice;
						PDAGlobals.Compat(this.iRemotePDA.Name).SetFlowCellMemDevRequired(reqFlowCellMemDev);
					}
				}
			}
		}

		//---------------------------------------------------------------------
		private void troubleshootMinimizeInit_Click(object sender, System.EventArgs e)
		{
			if (this.iRemotePDA != null)
			{
				string msg = Resources.GetString("MinimizeInit_Warning");

				// Minimize Initialization is sent only after the user confirms with Yes.
				if (AcquityMessageBox.Show(3, msg, Resources.GetString("MinimizeInit_Caption"), System.Windows.Forms.MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
					this.iRemotePDA.MinimizeInitialization();
			}
		}

		//---------------------------------------------------------------------
		private void realtimeUpdate_Click(object sender, System.EventArgs e)
		{
			bool updatingValue = PDAPlot.EnableUpdates;

			// Pauses or resumes plotting; the toolbar image follows on the next status pass.
			PDAPlot.EnableUpdates = !updatingValue; // Enable/Disable the updates from the instrument.
		}

		//---------------------------------------------------------------------
		private void fullView_Click(object sender, System.EventArgs e)
		{
			// Clears the zoom back to the full plot, and the plot's ZoomChanged event then updates
			// the toolbar buttons.
			PDAPlot.ResetFullView();
		}

		//---------------------------------------------------------------------
		private void zoomOut_Click(object sender, System.EventArgs e)
		{
			// Steps back one zoom level.
			PDAPlot.PopZoom();
		}

		//---------------------------------------------------------------------
		private void troubleshootCalLeakDetector_Update(object sender, EventArgs e)
		{
			if (Globals.isServiceMode)
				MenuItemOnlineOffline(sender, e);
			else
				((Crownwood.DotNetMagic.Menus.MenuCommand) sender).Enabled = false;
		}

		//---------------------------------------------------------------------
		private void print_Click(object sender, System.EventArgs e)
		{
			// Default is title.
			PDAPlot.Print(Resources.GetString("PrintPlot_Title"));
		}

		//---------------------------------------------------------------------
		private void PDAPlot_ZoomChanged(object sender, System.EventArgs e)
		{
			// Both zoom buttons are enabled only while at least one zoom level is stacked; at
			// depth 0 they are disabled.
			toolbar.EnableButton(ConsoleToolBar.ToolButton.DLSFullView, (PDAPlot.ZoomDepth > 0));
			toolbar.EnableButton(ConsoleToolBar.ToolButton.DLSZoomOut, (PDAPlot.ZoomDepth > 0));
		}

		//---------------------------------------------------------------------
		internal void SetPDALeds(ConsoleForm f, XmlDocument pumpDoc, ConsoleStatusLED power, ConsoleStatusLED lamp)
		{
			// A null document means there is no status to show, so both LEDs go offline.
			if (pumpDoc == null)
			{
				// Turn off LEDs if null.
				power.Mode = LED.Mode.OffLine;
				lamp.Mode = LED.Mode.OffLine;
			}
			else
			{
				// The power LED shows constant while the form is online and offline otherwise.
				XmlNode statusNode = pumpDoc.DocumentElement;

				//
				// Power LED
				//
				power.Mode = f.Offline ? LED.Mode.OffLine : LED.Mode.Constant;

				//
				// Lamp LED
				//
				lamp.Mode = statusLEDResource.StringToMode(statusNode["LedState"].InnerText);
			}
		}

		//---------------------------------------------------------------------
		private void troubleshootNoiseAndDrift_Click(object sender, EventArgs e)
		{
			// Runs the simplified noise and drift diagnostic, then resets diagnostics.
			RequestExWrap request = new RequestExWrap(new NoiseDriftDiagSimplified(this.iRemotePDA), iRemotePDA);
			request.Execute();
			PDAGlobals.Compat(this.iRemotePDA.Name).ResetAllDiagnostics();
		}

		//-----------------------------------------------------------------------------------------
		private void OnVerifyCalibration(object sender, EventArgs e)
		{
			// Runs the calibration check, then resets diagnostics.
			RequestExWrap request = new RequestExWrap(new PDACalibrationVerification(this.iRemotePDA), iRemotePDA);
			request.Execute();
			PDAGlobals.Compat(this.iRemotePDA.Name).ResetAllDiagnostics();
		}

		//---------------------------------------------------------------------
		private void serviceModeOnly_Visible(object sender, EventArgs e)
		{
			((Crownwood.DotNetMagic.Menus.MenuCommand) sender).Visible = Globals.isServiceMode;
		}

		//---------------------------------------------------------------------
		private void serviceModeOnly_Enabled(object sender, EventArgs e)
		{
			if (Globals.isServiceMode)
				MenuItemOnlineOffline(sender, e);
			else
				((Crownwood.DotNetMagic.Menus.MenuCommand) sender).Enabled = false;
		}

		//-----------------------------------------------------------------------------------------
		private void flowCellMemAccessibility_Visible(object sender, EventArgs e)
		{
			((Crownwood.DotNetMagic.Menus.MenuCommand) sender).Visible = Globals.isServiceMode && this.flowCellMemDeviceCurrentlyAccessible;
		}

		//-----------------------------------------------------------------------------------------
		private void preferences_Visible(object sender, EventArgs e)
		{
			((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Visible =
				!(!PDAGlobals.Compat(this.iRemotePDA.Name).SupportsTempControl &&
				  !PDAGlobals.Compat(this.iRemotePDA.Name).SupportsLampMemDevice) ||
				  PDAGlobals.Compat(this.iRemotePDA.Name).SupportsFlowCellMemDevice;
		}

		//-----------------------------------------------------------------------------------------
		// US30943 - This method handles the click of the alarm help bitmap sitting on the control
		// panel. It identifies the alarm help ID from the status information and loads the relevant
		// help topic through it.
		private void alarmHelp_Click(object sender, EventArgs e)
		{
			// US33414 - If the alarm ID is -1, it could mean that a generic alarm has occurred.
			// To prevent attempts to invoke HTML help with invalid alarm id, the method returns
			// gracefully, if the alarm ID is -1.
			if ( alarmID == -1 )
				return;

			// For example, alarmID 42 gives the alarm page path followed by "/Alarm_Help_42.htm".
			string newHelpId = identityInfo.HelpSubFileAlarmPage + @"/Alarm_Help_" + Convert.ToString(alarmID) + @".htm";

			// The alarm page is registered as the help ID only for this one lookup.
			F1HelpFilter.SetHelpID(this, PDADetectorTopForm.helpSubFile, newHelpId, PDADetectorTopForm.helpFile);
			F1HelpFilter.ShowContextHelp();
			
			// The panel topic is restored so that F1 opens the control panel help again.
			F1HelpFilter.SetHelpID(this, PDADetectorTopForm.helpSubFile, helpKeyword, PDADetectorTopForm.helpFile);
		}
	}
}
