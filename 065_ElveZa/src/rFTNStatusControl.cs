/*
 * Shows an instrument's column, sample and ambient temperatures, set points and injections
 * remaining, refreshed by a RealtimeThread. The thread's fetch event is handled by
 * realtimeThread_RealTimeThreadEvent. It reads the online flag and status XML through
 * InstrumentGlobals and caches module flags from the remote interface. The display event then
 * hands that XML to realtimeThread_DisplayStatusDataEvent, which parses it, keeps the root in
 * autoRoot and updates the labels. MaintenanceThresholdExceededText reads the same autoRoot
 * snapshot. Clicking a set-point label opens a dialog, and its result is sent with the other set
 * point through SetTemperature.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Status panel showing the column, sample and ambient temperatures.
	/// </summary>
	public class rFTNStatusControl : StatusControl, IStatusControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public rFTNStatusControl()
		{
			// This constructor creates no realtime thread and no remote interface, so no status
			// arrives and UpdateControl has no thread to call.
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public rFTNStatusControl(Remote.IRemoteSM iRemote, bool useLongName)
		{
			try
			{
				// The remote is stored before the thread exists, because the fetch handler and
				// InstrumentID read it. The thread is built after InitializeComponent, so its
				// handlers only ever see created labels.
				iRemoterFTN = iRemote;
				// This call is required by the Windows.Forms Designer.
				this.InitializeComponent();
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// How to clean up when this object goes out of scope
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Updates are switched off and both handlers detached before the components are
				// disposed. The try also absorbs a null realtimeThread from the parameterless
				// constructor. Removing a new delegate instance works because delegates compare by
				// target and method.
				realtimeThread.EnableUpdates = false;
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
			}
			catch (Exception)
			{
			}
			
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Delegate for the update event from the realtime thread.
		/// </summary>
		/// <param name="statusObject">The data object with error codes.</param>
		private void realtimeThread_DisplayStatusDataEvent(Object statusObject)
		{
			try
			{
				string filenameRoot = identityInfo.FilenameRoot;

				//Parse the xml out of the object
				string statusXml = (string)statusObject;

				//Create XML Document of status
				XmlDocument autoRoot = new XmlDocument();
				// A cast or parse failure jumps to the catch, before autoRoot is replaced, so the
				// labels and the maintenance check keep the previous snapshot.
				autoRoot.LoadXml(statusXml);

				// Kept in a field so MaintenanceThresholdExceededText can read the latest snapshot
				// between updates.
				this.autoRoot = autoRoot.DocumentElement;

				//update Exclusive status
				bool isExclusive             = this.autoRoot["IsExclusive"].InnerText           == @"true";

				//Get the current state from the instrument memory map
				Offline = isOffline;

				//Update controls if we are known to be online
				if(!isOffline)
					Exclusive = isExclusive;

				// These flags stay false until a fetch runs with a non-null remote, so both
				// temperature rows are hidden until then.
				bool isVis;
				isVis = _HasColumnModule;
				columnTempBox.Visible  = isVis;
				columnBox.Visible      = isVis;
				ColumnTempLabel.Visible= isVis;
				label30.Visible = isVis;


				isVis = _HasSampleHeaterCooler;
				sampleTempBox.Visible  = isVis;
				sampleBox.Visible      = isVis;
				SampleTempLabel.Visible= isVis;
				label17.Visible= isVis;

				
				// The column and sample state elements are compared with this enumeration text to
				// decide whether heating is off.
				string sPIDTempControlStateOff = Resources.GetICSEnumeration(
					"tPIDTempControlState", 
					"PIDTempControlState_1");

				columnTempBox.Text = this.autoRoot["ColumnTemperatureDegC"].InnerText;
				sampleTempBox.Text = this.autoRoot["SampleTemperatureDegC"].InnerText;

				string includedColumnState = this.autoRoot["ColumnTempState"].InnerText;
				// If ColumnTempState equals the off text, columnBox shows ConsoleTextBox.OffText.
				// Otherwise it shows ColumnTempSetPointDegC, so a set point of "30.0" is displayed
				// as "30.0". A missing element makes the indexer return null, the catch logs it,
				// and the later labels are not updated.
				if (includedColumnState == sPIDTempControlStateOff)
					includedColumnState = ConsoleTextBox.OffText;
				else
					includedColumnState = this.autoRoot["ColumnTempSetPointDegC"].InnerText;
				columnBox.Text = includedColumnState;

				string includedSampleState = this.autoRoot["SampleTempState"].InnerText;
				if (includedSampleState == sPIDTempControlStateOff)
					includedSampleState = ConsoleTextBox.OffText;
				else
					includedSampleState = this.autoRoot["SampleTempSetPointDegC"].InnerText;
				sampleBox.Text = includedSampleState;

				ambientTempBox.Text = this.autoRoot["AmbientTemperatureDegC"].InnerText;


				// Runs last, so a failure in the injection count leaves the temperature labels
				// already updated.
				this.DisplayInjectionsRemaining(this.autoRoot);
			}
			catch (Exception ex)
			{
				//Let the user know about it
				TraceLog.WriteException(ex);
			}
				
		}

		/// <summary>
		/// Writes to labels on the global parent form. The text is assigned before Convert.ToInt32,
		/// so a non-integer value still shows but then throws to the caller's catch. For example
		/// "0" hides both labels and "3" shows them.
		/// </summary>
		private void DisplayInjectionsRemaining(XmlNode autoRoot)
		{
			IParentForm  theForm                = (IParentForm)Globals.theParentForm;
			theForm.InjectionsRemainingValue.Text = autoRoot["InjectionsRemaining"].InnerText;
			int  count = Convert.ToInt32(autoRoot["InjectionsRemaining"].InnerText);
			theForm.InjectionsRemainingText.Visible = count > 0;
			theForm.InjectionsRemainingValue.Visible = count > 0;

		}

		#region RealtimeThreadEventHandlers

		/// <summary>
		/// These three hold the remote interface's answers from the last fetch and keep these
		/// defaults while the remote is null.
		/// </summary>
		private bool _HasColumnModule = false;
		private bool _HasSampleHeaterCooler = false;

		private ServerLibEnum.ColumnModuleValveType _ColumnManagerValveType = ServerLibEnum.ColumnModuleValveType.cmvtNoValve;

		//remote interface control
		protected IRemoteSM iRemoterFTN = null;

		/// <summary>
		/// Delegate for realtime thread event
		/// </summary>
		/// <param name="statusObject">The data object with error codes</param>
		private void realtimeThread_RealTimeThreadEvent(out Object statusObject)
		{
			// The out parameter is assigned first so it is null, not unassigned, when the try
			// fails.
			statusObject = null;

			try
			{
				// InstrumentID resolves lazily from the remote name, so an empty name queries
				// InstrumentGlobals with "".
				isOffline = !(InstrumentGlobals<IRemoteSM>.IsOnline(InstrumentID));
				statusObject = (InstrumentGlobals<IRemoteSM>.StatusXml(InstrumentID));
				
				if (null != iRemoterFTN)
				{
					_HasColumnModule = iRemoterFTN.HasColumnModule;
					_HasSampleHeaterCooler = iRemoterFTN.HasSampleHeaterCooler;
					_ColumnManagerValveType = iRemoterFTN.ColumnModuleValveType;
				}
			}
			catch (Exception err)
			{
				TraceLog.WriteException(err);
			}
		}
		#endregion

		private void sampleTempBox_Click(object sender, System.EventArgs e)
		{
			ShowSetSampleTemp();
		}

		private void columnTempBox_Click(object sender, System.EventArgs e)
		{
			ShowSetColumnTemp();
		}

	
		/// <summary>
		/// Written by the fetch handler and copied to Offline by the display handler.
		/// </summary>
		private bool isOffline = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private RealtimeThread realtimeThread;
		private ConsoleLabel columnTempBox;
		protected ConsoleLabel ColumnTempLabel;
		private ConsoleLabel sampleTempBox;
		protected ConsoleLabel SampleTempLabel;
		protected ConsoleLabel SMTitleLabel;
		private ConsoleLabel label33;
		private ConsoleLabel label34;
		protected ConsoleLabel columnBox;
		private ConsoleLabel ambientTempBox;
		protected ConsoleLabel sampleBox;
		private ConsoleLabel label17;
		private ConsoleLabel label30;

		/// <summary>
		/// Null until the first status XML parses; MaintenanceThresholdExceededText checks this
		/// before reading counters.
		/// </summary>
		private XmlNode autoRoot;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;

		private IdentityInfo identityInfo = Identity.Info();
		private string instrumentID = "";
		/// <summary>
		/// Caches the remote's Name on the first read that finds the field empty and retries while
		/// it stays empty. Any exception is swallowed and the current value, possibly "", is
		/// returned.
		/// </summary>
		public string InstrumentID
		{
			get
			{
				try
				{
					if (String.IsNullOrEmpty(this.instrumentID))
					{
						if (null != iRemoterFTN)
							this.instrumentID = iRemoterFTN.Name;
					}
				}
				catch {}
				return this.instrumentID;
			}
		}
		#region InitializeComponent
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rFTNStatusControl));
			this.label17 = new ElveZa.ConsoleLabel();
			this.ColumnTempLabel = new ElveZa.ConsoleLabel();
			this.label30 = new ElveZa.ConsoleLabel();
			this.SMTitleLabel = new ElveZa.ConsoleLabel();
			this.columnBox = new ElveZa.ConsoleLabel();
			this.columnTempBox = new ElveZa.ConsoleLabel();
			this.sampleBox = new ElveZa.ConsoleLabel();
			this.sampleTempBox = new ElveZa.ConsoleLabel();
			this.SampleTempLabel = new ElveZa.ConsoleLabel();
			this.label33 = new ElveZa.ConsoleLabel();
			this.label34 = new ElveZa.ConsoleLabel();
			this.ambientTempBox = new ElveZa.ConsoleLabel();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			((System.ComponentModel.ISupportInitialize)(this.label17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ColumnTempLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label30)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SMTitleLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTempBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleTempBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SampleTempLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label33)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label34)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ambientTempBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// label17
			// 
			this.label17.AccessibleDescription = "";
			this.label17.AccessibleName = "";
			this.label17.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label17.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.label17.ConsoleFontStyle = FontStyleType.rFTN_Heading;
			this.label17.DecimalPlaces = -1;
			this.label17.Exclusive = false;
			this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label17.ForeColor = System.Drawing.Color.SlateGray;
			this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			this.label17.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.label17.Offline = false;
			this.label17.TabIndex = 137;
			this.label17.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.label17.WordWrap = false;
			// 
			// ColumnTempLabel
			// 
			this.ColumnTempLabel.AccessibleDescription = "";
			this.ColumnTempLabel.AccessibleName = "";
			this.ColumnTempLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ColumnTempLabel.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.ColumnTempLabel.ConsoleFontStyle = FontStyleType.rFTN_SampleHeating;
			this.ColumnTempLabel.DecimalPlaces = -1;
			this.ColumnTempLabel.Exclusive = false;
			this.ColumnTempLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.ColumnTempLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.ColumnTempLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ColumnTempLabel, "ColumnTempLabel");
			this.ColumnTempLabel.Name = "ColumnTempLabel";
			this.ColumnTempLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.ColumnTempLabel.Offline = false;
			this.ColumnTempLabel.TabIndex = 127;
			this.ColumnTempLabel.WordWrap = false;
			// 
			// label30
			// 
			this.label30.AccessibleDescription = "";
			this.label30.AccessibleName = "";
			this.label30.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label30.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.label30.ConsoleFontStyle = FontStyleType.rFTN_Heading;
			this.label30.DecimalPlaces = -1;
			this.label30.Exclusive = false;
			this.label30.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label30.ForeColor = System.Drawing.Color.SlateGray;
			this.label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			this.label30.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.label30.Offline = false;
			this.label30.TabIndex = 131;
			this.label30.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.label30.WordWrap = false;
			// 
			// SMTitleLabel
			// 
			this.SMTitleLabel.AccessibleDescription = "";
			this.SMTitleLabel.AccessibleName = "";
			this.SMTitleLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.SMTitleLabel.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.SMTitleLabel.ConsoleFontStyle = FontStyleType.rFTN_TitleHeading;
			this.SMTitleLabel.DecimalPlaces = -1;
			this.SMTitleLabel.Exclusive = false;
			this.SMTitleLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.SMTitleLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.SMTitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.SMTitleLabel, "SMTitleLabel");
			this.SMTitleLabel.Name = "SMTitleLabel";
			this.SMTitleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.SMTitleLabel.Offline = false;
			this.SMTitleLabel.TabIndex = 136;
			this.SMTitleLabel.WordWrap = false;
			// 
			// columnBox
			// 
			this.columnBox.AccessibleDescription = "";
			this.columnBox.AccessibleName = "";
			this.columnBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.columnBox.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.columnBox.ConsoleFontStyle = FontStyleType.rFTN_HeatingValue;
			this.columnBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.columnBox.DecimalPlaces = -1;
			this.columnBox.Exclusive = false;
			this.columnBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.columnBox.ForeColor = System.Drawing.Color.Silver;
			this.columnBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.columnBox, "columnBox");
			this.columnBox.Name = "columnBox";
			this.columnBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.columnBox.Offline = true;
			this.columnBox.TabIndex = 129;
			this.columnBox.Tag = "Autosampler";
			this.columnBox.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.columnBox.WordWrap = false;
			this.columnBox.Click += new System.EventHandler(this.columnTempBox_Click);
			// 
			// columnTempBox
			// 
			this.columnTempBox.AccessibleDescription = "";
			this.columnTempBox.AccessibleName = "";
			this.columnTempBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.columnTempBox.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.columnTempBox.ConsoleFontStyle = FontStyleType._3Lnx_TopMeasured;
			this.columnTempBox.DecimalPlaces = 1;
			this.columnTempBox.Exclusive = false;
			this.columnTempBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.columnTempBox.ForeColor = System.Drawing.Color.Silver;
			this.columnTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.columnTempBox, "columnTempBox");
			this.columnTempBox.Name = "columnTempBox";
			this.columnTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.columnTempBox.Offline = true;
			this.columnTempBox.TabIndex = 132;
			this.columnTempBox.Tag = "Autosampler";
			this.columnTempBox.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.columnTempBox.WordWrap = false;
			// 
			// sampleBox
			// 
			this.sampleBox.AccessibleDescription = "";
			this.sampleBox.AccessibleName = "";
			this.sampleBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.sampleBox.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.sampleBox.ConsoleFontStyle = FontStyleType.rFTN_HeatingValue;
			this.sampleBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.sampleBox.DecimalPlaces = -1;
			this.sampleBox.Exclusive = false;
			this.sampleBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.sampleBox.ForeColor = System.Drawing.Color.Silver;
			this.sampleBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sampleBox, "sampleBox");
			this.sampleBox.Name = "sampleBox";
			this.sampleBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.sampleBox.Offline = true;
			this.sampleBox.TabIndex = 128;
			this.sampleBox.Tag = "Autosampler";
			this.sampleBox.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.sampleBox.WordWrap = false;
			this.sampleBox.Click += new System.EventHandler(this.sampleTempBox_Click);
			// 
			// sampleTempBox
			// 
			this.sampleTempBox.AccessibleDescription = "";
			this.sampleTempBox.AccessibleName = "";
			this.sampleTempBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.sampleTempBox.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.sampleTempBox.ConsoleFontStyle = FontStyleType._3Lnx_TopMeasured;
			this.sampleTempBox.DecimalPlaces = 1;
			this.sampleTempBox.Exclusive = false;
			this.sampleTempBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.sampleTempBox.ForeColor = System.Drawing.Color.Silver;
			this.sampleTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sampleTempBox, "sampleTempBox");
			this.sampleTempBox.Name = "sampleTempBox";
			this.sampleTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.sampleTempBox.Offline = true;
			this.sampleTempBox.TabIndex = 130;
			this.sampleTempBox.Tag = "Autosampler";
			this.sampleTempBox.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.sampleTempBox.WordWrap = false;
			// 
			// SampleTempLabel
			// 
			this.SampleTempLabel.AccessibleDescription = "";
			this.SampleTempLabel.AccessibleName = "";
			this.SampleTempLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.SampleTempLabel.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.SampleTempLabel.ConsoleFontStyle = FontStyleType.rFTN_SampleHeating;
			this.SampleTempLabel.DecimalPlaces = -1;
			this.SampleTempLabel.Exclusive = false;
			this.SampleTempLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.SampleTempLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.SampleTempLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.SampleTempLabel, "SampleTempLabel");
			this.SampleTempLabel.Name = "SampleTempLabel";
			this.SampleTempLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.SampleTempLabel.Offline = false;
			this.SampleTempLabel.TabIndex = 126;
			this.SampleTempLabel.WordWrap = false;
			// 
			// label33
			// 
			this.label33.AccessibleDescription = "";
			this.label33.AccessibleName = "";
			this.label33.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label33.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.label33.ConsoleFontStyle = FontStyleType.rFTN_Heading;
			this.label33.DecimalPlaces = -1;
			this.label33.Exclusive = false;
			this.label33.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label33.ForeColor = System.Drawing.Color.SlateGray;
			this.label33.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label33, "label33");
			this.label33.Name = "label33";
			this.label33.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.label33.Offline = false;
			this.label33.TabIndex = 134;
			this.label33.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.label33.WordWrap = false;
			// 
			// label34
			// 
			this.label34.AccessibleDescription = "";
			this.label34.AccessibleName = "";
			this.label34.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label34.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.label34.ConsoleFontStyle = FontStyleType.rFTN_SampleHeating;
			this.label34.DecimalPlaces = -1;
			this.label34.Exclusive = false;
			this.label34.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label34.ForeColor = System.Drawing.Color.SlateGray;
			this.label34.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label34, "label34");
			this.label34.Name = "label34";
			this.label34.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.label34.Offline = false;
			this.label34.TabIndex = 133;
			this.label34.WordWrap = false;
			// 
			// ambientTempBox
			// 
			this.ambientTempBox.AccessibleDescription = "";
			this.ambientTempBox.AccessibleName = "";
			this.ambientTempBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ambientTempBox.ConsoleBackStyle = BackgroundStyleType.rFTN;
			this.ambientTempBox.ConsoleFontStyle = FontStyleType._3Lnx_TopMeasured;
			this.ambientTempBox.DecimalPlaces = 1;
			this.ambientTempBox.Exclusive = false;
			this.ambientTempBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.ambientTempBox.ForeColor = System.Drawing.Color.Silver;
			this.ambientTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ambientTempBox, "ambientTempBox");
			this.ambientTempBox.Name = "ambientTempBox";
			this.ambientTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NumberString;
			this.ambientTempBox.Offline = true;
			this.ambientTempBox.TabIndex = 135;
			this.ambientTempBox.Tag = "Autosampler";
			this.ambientTempBox.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.ambientTempBox.WordWrap = false;
			// 
			// rFTNStatusControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.Controls.Add(this.label17);
			this.Controls.Add(this.ColumnTempLabel);
			this.Controls.Add(this.label30);
			this.Controls.Add(this.SMTitleLabel);
			this.Controls.Add(this.columnBox);
			this.Controls.Add(this.columnTempBox);
			this.Controls.Add(this.sampleBox);
			this.Controls.Add(this.sampleTempBox);
			this.Controls.Add(this.SampleTempLabel);
			this.Controls.Add(this.label33);
			this.Controls.Add(this.label34);
			this.Controls.Add(this.ambientTempBox);
			this.Name = "rFTNStatusControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.label17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ColumnTempLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label30)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SMTitleLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTempBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleTempBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SampleTempLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label33)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label34)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ambientTempBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void UpdateControl()
		{
			// Asks the thread for a single refresh outside its normal cycle.
			realtimeThread.OneShotUpdate();
		}

		/// <summary>
		/// Counters are parsed with invariant culture. A warning line is appended only when the
		/// count exceeds a positive threshold: RunCounter 1001 with threshold 1000 adds the
		/// inject-count warning, while threshold 0 adds nothing. The valve counters are read only
		/// when a valve type was reported. Each warning ends with "\n", and the result is empty
		/// before any snapshot exists.
		/// </summary>
		public string MaintenanceThresholdExceededText
		{
			get
			{
				string thresholdExceededText = String.Empty;
				if (null != this.autoRoot)
				{
					double runCounterLifetime = Convert.ToDouble(this.autoRoot["RunCounter"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					double runCounterThreshold = Convert.ToDouble(this.autoRoot["RunCounterThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					if (runCounterLifetime > runCounterThreshold && runCounterThreshold > 0)
					{
						string injectCountWarning = String.Format(Resources.GetString("SMInjectCountWarning"), Resources.GetString("InstrumentName"));
						thresholdExceededText += injectCountWarning;
						thresholdExceededText += "\n";
					}

					if (this._ColumnManagerValveType != ServerLibEnum.ColumnModuleValveType.cmvtNoValve)
					{
						double coluimnValveLifetime = Convert.ToDouble(this.autoRoot["ColumnModuleValveCycleCounter"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
						double columnValveThreshold = Convert.ToDouble(this.autoRoot["ColumnModuleValveCycleCounterThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
						if (coluimnValveLifetime > columnValveThreshold && columnValveThreshold > 0)
						{
							string cmValveMoveWarning = String.Format(Resources.GetString("SMValveMoveWarning"), Resources.GetString("InstrumentName"));
							thresholdExceededText += cmValveMoveWarning;
							thresholdExceededText += "\n";
						}
					}				
				}
				return thresholdExceededText;
			}
		}

		/// <summary>
		/// Always 0 for this control.
		/// </summary>
		public int SystemRank { get { return 0; } }

		public void ShowInstDialog(string name, string inputXml, out string outputXml)
		{
			// outputXml stays null unless a temperature dialog returns OK; an unknown name does
			// nothing.
			outputXml = null;

			XmlDocument doc = new XmlDocument();
			// With null input the document has no root, so the temperature cases fail at rootNode
			// while the volume case does not use it.
			if(null != inputXml)
				doc.LoadXml(inputXml);

			XmlElement rootNode = doc.DocumentElement;

			// Written into the XML in place of a number when the dialog returns 0.
			string sBooleanOff = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

			string defaultText;
			switch (name)
			{
				case "SMConfigVolumes":
				{
					VolumeConfigurationForm volumeConfigForm = new VolumeConfigurationForm(this.iRemoterFTN);
					volumeConfigForm.ShowDialog();
					break;
				}
				case "SMSampleTemperature":
				{
					double currentValue;
					ElveZa.ParameterForm sampleTempForm = CoreSMFormManager.GetSampleTemperatureForm();
					// Unlike the column case, these remote reads are not wrapped, so a failure
					// escapes to the caller.
					sampleTempForm.Minimum = this.iRemoterFTN.MinSampleTemp;
					sampleTempForm.Maximum = this.iRemoterFTN.MaxSampleTemp;

					sampleTempForm.Prompt = this.SampleTemperatureLabel;
					defaultText = rootNode["SampleTemperature"].InnerText;

					// Unparsable text starts the form at 0, the value that maps to off on return.
					if (Double.TryParse(defaultText, System.Globalization.NumberStyles.Float, AcquityResources.NumericFormat, out currentValue))
						sampleTempForm.SettingValue = (float)currentValue;
					else
						sampleTempForm.SettingValue = 0.0f;

					if (sampleTempForm.ShowDialog() == DialogResult.OK)
					{
						float outputValue = sampleTempForm.SettingValue;
						// For example 25.5 is written as "25.5" in AcquityResources.NumericFormat,
						// and 0 becomes the off enumeration text.
						rootNode["SampleTemperature"].InnerText = (outputValue == 0.0f) ? sBooleanOff : Convert.ToString(outputValue, AcquityResources.NumericFormat);
						outputXml = doc.OuterXml;
					}
					break;
				}
				case "SMColumnTemperature":
				{
					double currentValue;
					ElveZa.ParameterForm columnTempForm = CoreSMFormManager.GetColumnTemperatureForm();
					try
					{
						// If the remote limits cannot be read, the failure is logged and the
						// dialog still opens.
						columnTempForm.Minimum = iRemoterFTN.MinColumnHeaterTemp;
						columnTempForm.Maximum = iRemoterFTN.MaxColumnHeaterTemp;
					}
					catch (Exception e)
					{
						TraceLog.WriteException(e, "Could not set new Column temperatures.");
					}

					defaultText = rootNode["ColumnTemperature"].InnerText;

					if (Double.TryParse(defaultText, System.Globalization.NumberStyles.Float, AcquityResources.NumericFormat, out currentValue))
						columnTempForm.SettingValue = (float)currentValue;
					else
						columnTempForm.SettingValue = 0.0f;

					if (columnTempForm.ShowDialog() == DialogResult.OK)
					{
						float outputValue = columnTempForm.SettingValue;
						rootNode["ColumnTemperature"].InnerText = (outputValue == 0.0f) ? sBooleanOff : Convert.ToString(outputValue, AcquityResources.NumericFormat);
						outputXml = doc.OuterXml;
					}
					break;
				}
			}
		}

		#region Properties and Methods

		/// <summary>
		/// Show set column temperature dialog
		/// </summary>
		/// <returns>True for success, false if there was an error.</returns>
		public virtual bool ShowSetColumnTemp()
		{
			// Returns true whenever no exception occurs, including when the instrument is offline
			// or has no column module and no dialog is shown.
			bool retVal = false;
			try
			{
				if (InstrumentGlobals<ElveZa.Remote.IRemoteSM>.IsOnline(this.InstrumentID) && this._HasColumnModule)
				{
					//Show set temperature dialog
					ElveZa.ParameterForm theForm  = CoreSMFormManager.GetColumnTemperatureForm();
					theForm.Setting = this.columnBox.Text;

					#region Range
					theForm.Minimum = this.iRemoterFTN.MinColumnHeaterTemp;
					theForm.Maximum = this.iRemoterFTN.MaxColumnHeaterTemp;
					#endregion Range

					if (theForm.ShowDialog() == DialogResult.OK)
					{
						// Zero is sent as OffText rather than a number.
						if (theForm.SettingValue == 0f)
							theForm.Setting = ConsoleTextBox.OffText;
						// SetTemperature takes both set points, so the sample side resends the
						// current sampleBox text unchanged.
						this.iRemoterFTN.SetTemperature(theForm.Setting, this.sampleBox.Text);
					}
				}
				retVal = true;
			}
			catch ( Exception e )
			{
				TraceLog.WriteException(e);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Show set sample temperature dialog
		/// </summary>
		/// <returns>True for success, false if there was an error.</returns>
		public virtual bool ShowSetSampleTemp()
		{
			bool retVal = false;
			try
			{
				// No range is set here, unlike the column dialog, so the form keeps whatever
				// limits it already had.
				if (InstrumentGlobals<ElveZa.Remote.IRemoteSM>.IsOnline(this.InstrumentID) && this._HasSampleHeaterCooler)
				{
					//Show set temperature dialog
					ElveZa.ParameterForm theForm  = CoreSMFormManager.GetSampleTemperatureForm();
					theForm.Setting = this.sampleBox.Text;

					if (theForm.ShowDialog() == DialogResult.OK)
					{
						if (theForm.SettingValue == 0f)
							theForm.Setting = ConsoleTextBox.OffText;
						// The column set point is resent from columnBox so only the sample value
						// changes.
						this.iRemoterFTN.SetTemperature(this.columnBox.Text, theForm.Setting);
					}
				}
				retVal = true;
			}
			catch ( Exception e )
			{
				TraceLog.WriteException(e);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Localized label text
		/// </summary>
		public virtual String SampleTemperatureLabel
		{
			get
			{
				// Used as the sample dialog prompt in ShowInstDialog.
				return Resources.GetString("SM_SampleTemperature");
			}
		}

		/// <summary>
		/// Localized label text
		/// </summary>
		public virtual String ColumnTemperatureLabel
		{
			get
			{
				return Resources.GetString("SM_ColumnTemperature");
			}
		}
		#endregion
	}
}
