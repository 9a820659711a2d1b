/*
 * Shows live status for a detector reached through an IRemoteELSD and lets the user change its
 * settings. A RealtimeThread first raises RealTimeThreadEvent, whose handler polls the remote for
 * the online flag, a status XML string and three temperature/limit pairs, and stores them in
 * fields. It then raises DisplayStatusDataEvent with that status object, and the handler parses
 * the XML into the labels and keeps the root element in ELSDRoot for
 * MaintenanceThresholdExceededText. Clicking a set-point label opens a dialog seeded from the
 * cached values, and the result is written back to the remote only on OK. Only the two-argument
 * constructor creates the thread, so UpdateControl and the polling depend on it.
 */
using System;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Summary description for ELSDStatusControl.
	/// </summary>
	public class ELSDStatusControl : StatusControl, IStatusControl
	{
		public ELSDStatusControl()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}	
		public ELSDStatusControl(IRemoteELSD iRemote)
		{
		}
		/// <summary>
		/// InitializeComponent must run before the column heater labels are hidden and the title is
		/// set. The thread is created last, after iRemoteELSD is assigned, so its handlers find the
		/// remote in place.
		/// </summary>
		public ELSDStatusControl(IRemoteELSD iRemote, bool useLongName)
		{
			try
			{
				this.iRemoteELSD = iRemote;
			
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Hide the column heater if the column heater is not present
				bool columnHeaterPresent = iRemoteELSD.ColumnHeaterPresent;
				// Only visibility changes here; the display handler still writes text into these
				// hidden labels.
				if (!columnHeaterPresent) 
				{
					columnHeaterLabel.Visible = false;
					columnHeater.Visible      = false;
					columnHeaterSetPoint.Visible = false;
					columnHeaterUnits.Visible  = false;
				}

				// With useLongName, the serial is the text after the first '#' in the remote's
				// Name, so "X#1234" gives "1234", and a Name without '#' adds only an empty
				// serial.
				title.Text = Resources.GetString("ELSDName");
				// If the Use Long Name is set then append the Serial number
				if (useLongName)
					consoleLabel1.Text += "\n" + string.Format(Resources.GetString("ELSDSerialNumber"), getSerialNumberFromID(iRemoteELSD.Name));

				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent	+= new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Updates are stopped before the handlers are detached. The catch lets component
				// and base disposal still run if this block throws.
				this.realtimeThread.EnableUpdates = false;

				this.realtimeThread.RealTimeThreadEvent	-= new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
				this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
			}
			catch(Exception)
			{
				// just in case, base class might need this
			}
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// When the remote is null, the control is marked offline and a null status object is
		/// passed on.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			statusObject = null;
			try
			{			  
				if(this.iRemoteELSD == null)
				{
					this.isOffline = true;
					return;
				}
				// The status XML is fetched even when offline, so the labels are still refreshed.
				// The temperatures are read only when online; otherwise the fields keep their last
				// values.
				this.isOffline = !this.iRemoteELSD.IsOnLine;
				statusObject = this.iRemoteELSD.ELSDStatusXml;
				if( !this.isOffline )
				{
					// These out values feed the set-point dialogs in the click handlers.
					this.iRemoteELSD.GetDriftTubeTemperature(out this.driftTubeTemperature, out this.driftTubeTemperatureLimit);
					this.iRemoteELSD.GetNebulizerTemperature(out this.nebulizerTemperature, out this.nebulizerTemperatureLimit);
					this.iRemoteELSD.GetColumnHeaterTemperature(out this.columnHeaterTemperature, out this.columnHeaterTemperatureLimit);
				}
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
	
		/// <summary>
		/// The status object must be the XML string from the poll handler; any failure to cast,
		/// parse or find an element is logged, and the labels keep their earlier text.
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			//Updating for GUI update-on-change
			try
			{
				string StatusXml = (string)statusObject;
				XmlDocument xmlDocument = new XmlDocument();
				// With a null resolver, LoadXml does not fetch any external DTD or entity named in
				// the status text.
				xmlDocument.XmlResolver = null;
				xmlDocument.LoadXml(StatusXml);		
				this.ELSDRoot = xmlDocument.DocumentElement;
				// The comparison is exact and case-sensitive, so "True" counts as not exclusive.
				// Exclusive is updated only when online, so it keeps its last value while offline.
				bool isExclusive = (this.ELSDRoot["IsExclusive"].InnerText == "true");
				base.Offline = this.isOffline;
				if (!this.isOffline) base.Exclusive = isExclusive;

				signal.Text = this.ELSDRoot["CurrentSignal"].InnerText;
				gain.Text = this.ELSDRoot["Gain"].InnerText;

				string tempValueStr;
				double tempValue;

				// The pressure is parsed with the invariant culture but formatted in the current
				// culture. For example, "0.5" with a factor of 2 displays as "1.000000".
				tempValue = double.Parse(this.ELSDRoot["GasPressure"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
				gasPressure.Text = string.Format("{0:0.000000}", tempValue * Globals.PressureConversionFactor);

				tempValueStr = this.ELSDRoot["GasPressureSetPoint"].InnerText;
				// The off value is matched as text, so only "-1.00" and "-1.000" display as Off;
				// "-1" would be parsed and converted instead.
				if ((tempValueStr == "-1.00") || (tempValueStr == "-1.000"))
				{
					tempValueStr = Resources.GetString("ELSD_Off");
				}
				else
				{
					tempValue = double.Parse(this.ELSDRoot["GasPressureSetPoint"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					tempValueStr = string.Format("{0:0.000000}", tempValue * Globals.PressureConversionFactor);
				}
				gasPressureSetPoint.Text = tempValueStr;

				gasPressureUnits.Text = Globals.PressureUnits;

				driftTube.Text = this.ELSDRoot["DriftTubeActualTemperature"].InnerText;
				tempValueStr = this.ELSDRoot["DriftTubeSetPointTemperature"].InnerText;
				// The drift tube and column heater treat only "-1.0" or "-1.00" as Off, and any
				// other text is shown as received.
				if ((tempValueStr == "-1.0") || (tempValueStr == "-1.00"))
					tempValueStr = Resources.GetString("ELSD_Off");
				driftTubeSetPoint.Text = tempValueStr;

				nebulizer.Text = this.ELSDRoot["NebulizerActualTemperature"].InnerText;
				tempValueStr = this.ELSDRoot["NebulizerSetPointTemperature"].InnerText;

				// The nebulizer has two text codes: -1 means Off and -2 means Cooling. The units
				// label is hidden for both and shown again for a real value.
				if      ((tempValueStr == "-1.0") || (tempValueStr == "-1.00"))
				{
					tempValueStr = Resources.GetString("ELSD_Off");
					nebulizerSetPointUnits.Visible = false;
				}
				else if ((tempValueStr == "-2.0") || (tempValueStr == "-2.00"))
				{
					tempValueStr = Resources.GetString("ELSD_Cooling");
					nebulizerSetPointUnits.Visible = false;
				}
				else
					nebulizerSetPointUnits.Visible = true;

				nebulizerSetPoint.Text = tempValueStr;

				columnHeater.Text = this.ELSDRoot["ColumnHeaterActualTemperature"].InnerText;
				tempValueStr = this.ELSDRoot["ColumnHeaterSetPointTemperature"].InnerText;
				if ((tempValueStr == "-1.0") || (tempValueStr == "-1.00"))
					tempValueStr = Resources.GetString("ELSD_Off");
				columnHeaterSetPoint.Text = tempValueStr;

			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDStatusControl));
			this.title = new ElveZa.ConsoleLabel();
			this.gasPressureUnits = new ElveZa.ConsoleLabel();
			this.gasPressureLabel = new ElveZa.ConsoleLabel();
			this.gainLabel = new ElveZa.ConsoleLabel();
			this.signalUnits = new ElveZa.ConsoleLabel();
			this.gasPressure = new ElveZa.ConsoleLabel();
			this.gain = new ElveZa.ConsoleLabel();
			this.signal = new ElveZa.ConsoleLabel();
			this.driftTubeUnits = new ElveZa.ConsoleLabel();
			this.driftTubeLabel = new ElveZa.ConsoleLabel();
			this.driftTube = new ElveZa.ConsoleLabel();
			this.nebulizerUnits = new ElveZa.ConsoleLabel();
			this.nebulizerLabel = new ElveZa.ConsoleLabel();
			this.nebulizer = new ElveZa.ConsoleLabel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.gasPressureSetPoint = new ElveZa.ConsoleLabel();
			this.driftTubeSetPoint = new ElveZa.ConsoleLabel();
			this.nebulizerSetPoint = new ElveZa.ConsoleLabel();
			this.nebulizerSetPointUnits = new ElveZa.ConsoleLabel();
			this.columnHeaterSetPoint = new ElveZa.ConsoleLabel();
			this.columnHeaterUnits = new ElveZa.ConsoleLabel();
			this.columnHeaterLabel = new ElveZa.ConsoleLabel();
			this.columnHeater = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.title)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.signalUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.signal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTube)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTubeSetPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnHeaterSetPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnHeaterUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnHeaterLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnHeater)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// title
			// 
			this.title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.title.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.title.ConsoleFontStyle = ElveZa.FontStyleType.tsBoldItalic_lg;
			this.title.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.title.DecimalPlaces = -1;
			this.title.Exclusive = false;
			resources.ApplyResources(this.title, "title");
			this.title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.title.Name = "title";
			this.title.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.title.Offline = false;
			this.title.WordWrap = false;
			// 
			// gasPressureUnits
			// 
			this.gasPressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gasPressureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.gasPressureUnits.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.gasPressureUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.gasPressureUnits.DecimalPlaces = -1;
			this.gasPressureUnits.Exclusive = false;
			resources.ApplyResources(this.gasPressureUnits, "gasPressureUnits");
			this.gasPressureUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.gasPressureUnits.Name = "gasPressureUnits";
			this.gasPressureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.gasPressureUnits.Offline = false;
			this.gasPressureUnits.WordWrap = false;
			// 
			// gasPressureLabel
			// 
			this.gasPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gasPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.gasPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.gasPressureLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.gasPressureLabel.DecimalPlaces = -1;
			this.gasPressureLabel.Exclusive = false;
			resources.ApplyResources(this.gasPressureLabel, "gasPressureLabel");
			this.gasPressureLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.gasPressureLabel.Name = "gasPressureLabel";
			this.gasPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.gasPressureLabel.Offline = false;
			this.gasPressureLabel.WordWrap = false;
			// 
			// gainLabel
			// 
			this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gainLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.gainLabel.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.gainLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.gainLabel.DecimalPlaces = -1;
			this.gainLabel.Exclusive = false;
			resources.ApplyResources(this.gainLabel, "gainLabel");
			this.gainLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.gainLabel.Name = "gainLabel";
			this.gainLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.gainLabel.Offline = false;
			this.gainLabel.WordWrap = false;
			// 
			// signalUnits
			// 
			this.signalUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.signalUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.signalUnits.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.signalUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.signalUnits.DecimalPlaces = -1;
			this.signalUnits.Exclusive = false;
			resources.ApplyResources(this.signalUnits, "signalUnits");
			this.signalUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.signalUnits.Name = "signalUnits";
			this.signalUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.signalUnits.Offline = false;
			this.signalUnits.WordWrap = false;
			// 
			// gasPressure
			// 
			this.gasPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gasPressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.gasPressure.ConsoleFontStyle = ElveZa.FontStyleType.tsBoldBlue_md;
			this.gasPressure.Cursor = System.Windows.Forms.Cursors.Hand;
			this.gasPressure.DecimalPlaces = 0;
			this.gasPressure.Exclusive = false;
			resources.ApplyResources(this.gasPressure, "gasPressure");
			this.gasPressure.ForeColor = System.Drawing.Color.Navy;
			this.gasPressure.Name = "gasPressure";
			this.gasPressure.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.gasPressure.Offline = false;
			this.gasPressure.WordWrap = false;
			// 
			// gain
			// 
			this.gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gain.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.gain.ConsoleFontStyle = ElveZa.FontStyleType.tsBlueUnderline;
			this.gain.Cursor = System.Windows.Forms.Cursors.Hand;
			this.gain.DecimalPlaces = 0;
			this.gain.Exclusive = false;
			resources.ApplyResources(this.gain, "gain");
			this.gain.ForeColor = System.Drawing.Color.Blue;
			this.gain.Name = "gain";
			this.gain.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.gain.Offline = false;
			this.gain.WordWrap = false;
			this.gain.Click += new System.EventHandler(this.gain_Click);
			// 
			// signal
			// 
			this.signal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.signal.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.signal.ConsoleFontStyle = ElveZa.FontStyleType.tsBoldBlue_md;
			this.signal.DecimalPlaces = 1;
			this.signal.Exclusive = false;
			resources.ApplyResources(this.signal, "signal");
			this.signal.ForeColor = System.Drawing.Color.Navy;
			this.signal.Name = "signal";
			this.signal.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.signal.Offline = false;
			this.signal.WordWrap = false;
			// 
			// driftTubeUnits
			// 
			this.driftTubeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.driftTubeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.driftTubeUnits.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.driftTubeUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.driftTubeUnits.DecimalPlaces = -1;
			this.driftTubeUnits.Exclusive = false;
			resources.ApplyResources(this.driftTubeUnits, "driftTubeUnits");
			this.driftTubeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.driftTubeUnits.Name = "driftTubeUnits";
			this.driftTubeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.driftTubeUnits.Offline = false;
			this.driftTubeUnits.WordWrap = false;
			// 
			// driftTubeLabel
			// 
			this.driftTubeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.driftTubeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.driftTubeLabel.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.driftTubeLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.driftTubeLabel.DecimalPlaces = -1;
			this.driftTubeLabel.Exclusive = false;
			resources.ApplyResources(this.driftTubeLabel, "driftTubeLabel");
			this.driftTubeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.driftTubeLabel.Name = "driftTubeLabel";
			this.driftTubeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.driftTubeLabel.Offline = false;
			this.driftTubeLabel.WordWrap = false;
			// 
			// driftTube
			// 
			this.driftTube.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.driftTube.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.driftTube.ConsoleFontStyle = ElveZa.FontStyleType.tsBoldBlue_md;
			this.driftTube.Cursor = System.Windows.Forms.Cursors.Hand;
			this.driftTube.DecimalPlaces = 1;
			this.driftTube.Exclusive = false;
			resources.ApplyResources(this.driftTube, "driftTube");
			this.driftTube.ForeColor = System.Drawing.Color.Navy;
			this.driftTube.Name = "driftTube";
			this.driftTube.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.driftTube.Offline = false;
			this.driftTube.WordWrap = false;
			// 
			// nebulizerUnits
			// 
			this.nebulizerUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nebulizerUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.nebulizerUnits.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.nebulizerUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.nebulizerUnits.DecimalPlaces = -1;
			this.nebulizerUnits.Exclusive = false;
			resources.ApplyResources(this.nebulizerUnits, "nebulizerUnits");
			this.nebulizerUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.nebulizerUnits.Name = "nebulizerUnits";
			this.nebulizerUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.nebulizerUnits.Offline = false;
			this.nebulizerUnits.WordWrap = false;
			// 
			// nebulizerLabel
			// 
			this.nebulizerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nebulizerLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.nebulizerLabel.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.nebulizerLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.nebulizerLabel.DecimalPlaces = -1;
			this.nebulizerLabel.Exclusive = false;
			resources.ApplyResources(this.nebulizerLabel, "nebulizerLabel");
			this.nebulizerLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.nebulizerLabel.Name = "nebulizerLabel";
			this.nebulizerLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.nebulizerLabel.Offline = false;
			this.nebulizerLabel.WordWrap = false;
			// 
			// nebulizer
			// 
			this.nebulizer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nebulizer.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.nebulizer.ConsoleFontStyle = ElveZa.FontStyleType.tsBoldBlue_md;
			this.nebulizer.Cursor = System.Windows.Forms.Cursors.Hand;
			this.nebulizer.DecimalPlaces = 1;
			this.nebulizer.Exclusive = false;
			resources.ApplyResources(this.nebulizer, "nebulizer");
			this.nebulizer.ForeColor = System.Drawing.Color.Navy;
			this.nebulizer.Name = "nebulizer";
			this.nebulizer.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.nebulizer.Offline = false;
			this.nebulizer.WordWrap = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.tsBoldItalic_lg;
			this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// gasPressureSetPoint
			// 
			this.gasPressureSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gasPressureSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.gasPressureSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.tsBlueUnderline;
			this.gasPressureSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.gasPressureSetPoint.DecimalPlaces = 0;
			this.gasPressureSetPoint.Exclusive = false;
			resources.ApplyResources(this.gasPressureSetPoint, "gasPressureSetPoint");
			this.gasPressureSetPoint.ForeColor = System.Drawing.Color.Blue;
			this.gasPressureSetPoint.Name = "gasPressureSetPoint";
			this.gasPressureSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.gasPressureSetPoint.Offline = false;
			this.gasPressureSetPoint.WordWrap = false;
			this.gasPressureSetPoint.Click += new System.EventHandler(this.gasPressureSetPoint_Click);
			// 
			// driftTubeSetPoint
			// 
			this.driftTubeSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.driftTubeSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.driftTubeSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.tsBlueUnderline;
			this.driftTubeSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.driftTubeSetPoint.DecimalPlaces = 1;
			this.driftTubeSetPoint.Exclusive = false;
			resources.ApplyResources(this.driftTubeSetPoint, "driftTubeSetPoint");
			this.driftTubeSetPoint.ForeColor = System.Drawing.Color.Blue;
			this.driftTubeSetPoint.Name = "driftTubeSetPoint";
			this.driftTubeSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.driftTubeSetPoint.Offline = false;
			this.driftTubeSetPoint.WordWrap = false;
			this.driftTubeSetPoint.Click += new System.EventHandler(this.driftTubeSetPoint_Click);
			// 
			// nebulizerSetPoint
			// 
			this.nebulizerSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nebulizerSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.nebulizerSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.tsBlueUnderline;
			this.nebulizerSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.nebulizerSetPoint.DecimalPlaces = 1;
			this.nebulizerSetPoint.Exclusive = false;
			resources.ApplyResources(this.nebulizerSetPoint, "nebulizerSetPoint");
			this.nebulizerSetPoint.ForeColor = System.Drawing.Color.Blue;
			this.nebulizerSetPoint.Name = "nebulizerSetPoint";
			this.nebulizerSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.nebulizerSetPoint.Offline = false;
			this.nebulizerSetPoint.WordWrap = false;
			this.nebulizerSetPoint.Click += new System.EventHandler(this.nebulizerSetPoint_Click);
			// 
			// nebulizerSetPointUnits
			// 
			this.nebulizerSetPointUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nebulizerSetPointUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.nebulizerSetPointUnits.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.nebulizerSetPointUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.nebulizerSetPointUnits.DecimalPlaces = -1;
			this.nebulizerSetPointUnits.Exclusive = false;
			resources.ApplyResources(this.nebulizerSetPointUnits, "nebulizerSetPointUnits");
			this.nebulizerSetPointUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.nebulizerSetPointUnits.Name = "nebulizerSetPointUnits";
			this.nebulizerSetPointUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.nebulizerSetPointUnits.Offline = false;
			this.nebulizerSetPointUnits.WordWrap = false;
			// 
			// columnHeaterSetPoint
			// 
			this.columnHeaterSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnHeaterSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.columnHeaterSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.tsBlueUnderline;
			this.columnHeaterSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.columnHeaterSetPoint.DecimalPlaces = 1;
			this.columnHeaterSetPoint.Exclusive = false;
			resources.ApplyResources(this.columnHeaterSetPoint, "columnHeaterSetPoint");
			this.columnHeaterSetPoint.ForeColor = System.Drawing.Color.Blue;
			this.columnHeaterSetPoint.Name = "columnHeaterSetPoint";
			this.columnHeaterSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.columnHeaterSetPoint.Offline = false;
			this.columnHeaterSetPoint.WordWrap = false;
			this.columnHeaterSetPoint.Click += new System.EventHandler(this.columnHeaterSetPoint_Click);
			// 
			// columnHeaterUnits
			// 
			this.columnHeaterUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnHeaterUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.columnHeaterUnits.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.columnHeaterUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.columnHeaterUnits.DecimalPlaces = -1;
			this.columnHeaterUnits.Exclusive = false;
			resources.ApplyResources(this.columnHeaterUnits, "columnHeaterUnits");
			this.columnHeaterUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.columnHeaterUnits.Name = "columnHeaterUnits";
			this.columnHeaterUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.columnHeaterUnits.Offline = false;
			this.columnHeaterUnits.WordWrap = false;
			// 
			// columnHeaterLabel
			// 
			this.columnHeaterLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnHeaterLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.columnHeaterLabel.ConsoleFontStyle = ElveZa.FontStyleType.tsBold_md;
			this.columnHeaterLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.columnHeaterLabel.DecimalPlaces = -1;
			this.columnHeaterLabel.Exclusive = false;
			resources.ApplyResources(this.columnHeaterLabel, "columnHeaterLabel");
			this.columnHeaterLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.columnHeaterLabel.Name = "columnHeaterLabel";
			this.columnHeaterLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.columnHeaterLabel.Offline = false;
			this.columnHeaterLabel.WordWrap = false;
			// 
			// columnHeater
			// 
			this.columnHeater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnHeater.ConsoleBackStyle = ElveZa.BackgroundStyleType.bsTransparent;
			this.columnHeater.ConsoleFontStyle = ElveZa.FontStyleType.tsBoldBlue_md;
			this.columnHeater.Cursor = System.Windows.Forms.Cursors.Hand;
			this.columnHeater.DecimalPlaces = 1;
			this.columnHeater.Exclusive = false;
			resources.ApplyResources(this.columnHeater, "columnHeater");
			this.columnHeater.ForeColor = System.Drawing.Color.Navy;
			this.columnHeater.Name = "columnHeater";
			this.columnHeater.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfNumeric;
			this.columnHeater.Offline = false;
			this.columnHeater.WordWrap = false;
			// 
			// ELSDStatusControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.columnHeaterSetPoint);
			this.Controls.Add(this.columnHeaterUnits);
			this.Controls.Add(this.columnHeaterLabel);
			this.Controls.Add(this.columnHeater);
			this.Controls.Add(this.nebulizerSetPointUnits);
			this.Controls.Add(this.nebulizerSetPoint);
			this.Controls.Add(this.driftTubeSetPoint);
			this.Controls.Add(this.gasPressureSetPoint);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.driftTubeUnits);
			this.Controls.Add(this.driftTubeLabel);
			this.Controls.Add(this.driftTube);
			this.Controls.Add(this.nebulizerUnits);
			this.Controls.Add(this.nebulizerLabel);
			this.Controls.Add(this.nebulizer);
			this.Controls.Add(this.gasPressureUnits);
			this.Controls.Add(this.gasPressureLabel);
			this.Controls.Add(this.gainLabel);
			this.Controls.Add(this.signalUnits);
			this.Controls.Add(this.gasPressure);
			this.Controls.Add(this.gain);
			this.Controls.Add(this.signal);
			this.Controls.Add(this.title);
			this.Name = "ELSDStatusControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.title)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.signalUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.signal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTube)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTubeSetPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnHeaterSetPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnHeaterUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnHeaterLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnHeater)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Methods
		/// <summary>
		/// This requests one immediate poll and display pass; it relies on realtimeThread, which
		/// only the two-argument constructor creates.
		/// </summary>
		public void UpdateControl()
		{
			this.realtimeThread.OneShotUpdate();			   
		}
		#endregion

		#region Private Members
		/// <summary>
		/// This flag is written by the poll handler and read by the display handler.
		/// </summary>
		private bool						isOffline						= false;
		/// <summary>
		/// These temperature and limit fields hold the last online readings and are zero until
		/// then.
		/// </summary>
		private float						driftTubeTemperature			= 0.0f;
		private float						driftTubeTemperatureLimit		= 0.0f;
		private float						nebulizerTemperature			= 0.0f;
		private float						nebulizerTemperatureLimit		= 0.0f;
		private float						columnHeaterTemperature			= 0.0f;
		private float						columnHeaterTemperatureLimit	= 0.0f;
		private RealtimeThread				realtimeThread;
		/// <summary>
		/// This stays null until a status document loads; later failed loads leave the previous
		/// root in place.
		/// </summary>
		private System.Xml.XmlNode			ELSDRoot						= null;
		private IRemoteELSD					iRemoteELSD						= null;
		private System.ComponentModel.Container components				= null;
		private	ConsoleLabel				title;
		private	ConsoleLabel				gainLabel;
		private	ConsoleLabel				signalUnits;
		private	ConsoleLabel				gain;
		private	ConsoleLabel				signal;
		private ConsoleLabel				driftTubeUnits;
		private ConsoleLabel				driftTubeLabel;
		private ConsoleLabel				driftTube;
		private ConsoleLabel				nebulizerUnits;
		private ConsoleLabel				nebulizerLabel;
		private ConsoleLabel				nebulizer;
		private ConsoleLabel				consoleLabel1;
		private ConsoleLabel				gasPressureUnits;
		private ConsoleLabel				gasPressureLabel;
		private ConsoleLabel				gasPressure;
		private ConsoleLabel				gasPressureSetPoint;
		private ConsoleLabel				driftTubeSetPoint;
		private ConsoleLabel				nebulizerSetPoint;
		private ConsoleLabel				nebulizerSetPointUnits;
		private ConsoleLabel				columnHeaterSetPoint;
		private ConsoleLabel				columnHeaterUnits;
		private ConsoleLabel				columnHeaterLabel;
		private ConsoleLabel				columnHeater;
		#endregion


		#region Event Handler Code
		
		/// <summary>
		/// Returns empty until status has loaded. The warning appears only when the lamp hours
		/// exceed a positive threshold: 1200 over 1000 warns, while a threshold of 0 never warns.
		/// </summary>
		public string MaintenanceThresholdExceededText
		{
			get
			{
				string message = string.Empty;
				if (this.ELSDRoot != null)
				{
					double lampHoursVal = Convert.ToDouble(this.ELSDRoot["LampHours"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					double lampHoursThresholdVal = Convert.ToDouble(this.ELSDRoot["LampHoursThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					if ((lampHoursVal > lampHoursThresholdVal) && (lampHoursThresholdVal > 0))
					{
						message += Resources.GetString("ELSDLampHoursWarning");
					}
				}
				return message;
			}
		}
		public int SystemRank
		{ 
			get { return 22; }
		}
		
		/// <summary>
		/// No dialog is shown here, and outputXml is always null.
		/// </summary>
		public void ShowInstDialog(string name, string inputXml, out string outputXml)
		{
			outputXml = null;
		}
		/// <summary>
		/// The dialog is seeded from the gain label, parsed with the invariant culture, and the new
		/// gain is sent only on OK.
		/// </summary>
		private void gain_Click(object sender, EventArgs e)
		{
			ELSDGainForm gainDlg = new ELSDGainForm();
			gainDlg.Gain = Convert.ToSingle(this.gain.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
			if (gainDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.iRemoteELSD.Gain = gainDlg.Gain;
			}			
		}

		private void gasPressureSetPoint_Click(object sender, EventArgs e)
		{
			ELSDGasFlowForm gasFlowDlg = new ELSDGasFlowForm();
			// The dialog is seeded from the displayed actual pressure, not the set point,
			// converted back to device units. The current-culture parse matches how the label was
			// formatted; "1.000000" with a factor of 2 gives 0.5.
			gasFlowDlg.GasPressure = Convert.ToSingle(this.gasPressure.Text) / (float)Globals.PressureConversionFactor;
			if (gasFlowDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.iRemoteELSD.GasPressure = gasFlowDlg.GasPressure;
			}
		}

		private void driftTubeSetPoint_Click(object sender, EventArgs e)
		{
			// The allowed range is 5–100, and the dialog is seeded from the last online reading
			// rather than the displayed set point.
			ELSDTemperaturesForm driftTubeDlg = new ELSDTemperaturesForm();
			driftTubeDlg.Minimum = 5.0f;
			driftTubeDlg.Maximum = 100.0f;
			driftTubeDlg.SetPoint = this.driftTubeTemperature;
			driftTubeDlg.Limit = this.driftTubeTemperatureLimit;
			driftTubeDlg.TemperatureChannel = Resources.GetString("SetDriftTubeTemperature");
			if (driftTubeDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.iRemoteELSD.SetDriftTubeTemperature(driftTubeDlg.SetPoint, driftTubeDlg.Limit);
			}
		}

		private void nebulizerSetPoint_Click(object sender, EventArgs e)
		{
			ELSDNebulizerForm nebulizerDlg = new ELSDNebulizerForm();
			// Only the power level is edited here; the limit from the last poll is sent back
			// unchanged.
			nebulizerDlg.HasCooler = identityInfo.GetCustomBool("NEBULIZER_HAS_COOLER");
			nebulizerDlg.PowerLevel = this.nebulizerTemperature;
			if (nebulizerDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.iRemoteELSD.SetNebulizerTemperature(nebulizerDlg.PowerLevel, this.nebulizerTemperatureLimit);
			}
		}

		private void columnHeaterSetPoint_Click(object sender, EventArgs e)
		{
			// This matches the drift tube dialog except that the maximum is 150.
			ELSDTemperaturesForm columnHeaterDlg = new ELSDTemperaturesForm();
			columnHeaterDlg.Minimum = 5.0f;
			columnHeaterDlg.Maximum = 150.0f;
			columnHeaterDlg.SetPoint = this.columnHeaterTemperature;
			columnHeaterDlg.Limit = this.columnHeaterTemperatureLimit;
			columnHeaterDlg.TemperatureChannel = Resources.GetString("ColumnHeaterTemperatureChannel");
			if (columnHeaterDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.iRemoteELSD.SetColumnHeaterTemperature(columnHeaterDlg.SetPoint, columnHeaterDlg.Limit);
			}
		}

		/// <summary>
		/// The search stops at the first '#', so "A#B#C" gives "B#C", and a trailing '#' gives an
		/// empty string.
		/// </summary>
		private string getSerialNumberFromID(string inID)
		{
			int hashIndex = inID.IndexOf('#');

			if (hashIndex >= 0)
			{
				string serialNr = inID.Substring(hashIndex+1);
				return serialNr;
			}
			return string.Empty;
		}

		/// <summary>
		/// This is read once per type and shared by all instances; the nebulizer dialog uses it for
		/// its cooler flag.
		/// </summary>
		private static IdentityInfo identityInfo = Identity.Info();
		#endregion
	}
}
