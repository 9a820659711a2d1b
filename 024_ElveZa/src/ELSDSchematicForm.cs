/*
 * Builds the detector's status panel, a picture plus rows of caption, actual value and clickable
 * set point, and keeps it current while the form is active. GetStatusThread, the
 * RealTimeThreadEvent handler, reads the status XML and the three temperature set point and limit
 * pairs into fields. DisplayStatusData then writes the XML into the labels and enables the set
 * points only when the detector is online and not exclusive. Each set point click opens a dialog
 * seeded from those fields or labels and, on OK, writes the result back to the remote. Activation
 * turns the updates on and deactivation turns them off.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// The ELSD's interactive display: the detector's picture with its lamp, signal, gain, gas and heaters as the
	/// status reports them. Clicking a set point opens its dialog; the lamp switches the lamp. The toolbar is the
	/// detector window's (its commands act through that window).
	/// </summary>
	public class ELSDSchematicForm : ConsoleForm
	{
		public ConsoleToolBar toolbar = null;

		private IRemoteELSD iRemoteELSD = null;
		private ELSDDetectorTopForm topForm = null;
		private RealtimeThread realtimeThread = null;
		private PictureBox picture;
		private ConsoleLabel stateText, lampState, signal, gain, gasPressure, gasPressureSetPoint,
			nebulizer, nebulizerSetPoint, driftTube, driftTubeSetPoint, columnHeater, columnHeaterSetPoint;
		/// <summary>
		/// Caption, actual and set point labels of the column heater row, hidden together when the
		/// detector has no column heater.
		/// </summary>
		private Control[] columnHeaterRow;
		/// <summary>
		/// The caption label that the last Row call made; InitializeComponent reads it right after
		/// the column heater row to build columnHeaterRow.
		/// </summary>
		private ConsoleLabel lastCaption;
		/// <summary>
		/// Filled by GetStatusThread and read by the temperature click handlers. nebulizerLimit
		/// goes back to the remote unchanged; the other limits come back from the dialog.
		/// </summary>
		private float nebulizerLimit, driftTubeSetPointValue, driftTubeLimit, columnHeaterSetPointValue, columnHeaterLimit;
		private float nebulizerSetPointValue;
		private bool initialized = false;
		private bool statusOffline, statusExclusive;
		private static IdentityInfo identityInfo = Identity.Info();

		public ELSDSchematicForm(IRemoteELSD iRemote, ELSDDetectorTopForm topForm)
		{
			try
			{
				iRemoteELSD = iRemote;
				this.topForm = topForm;
				InitializeComponent();

				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

				toolbar = topForm.AddToolbar(this);
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Panel);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (realtimeThread != null)
			{
				// Updates stop and both handlers are removed before disposal, so no later status
				// callback reaches this form through them.
				realtimeThread.EnableUpdates = false;
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			picture = new PictureBox();
			picture.Location = new Point(80, 16);
			picture.Size = new Size(160, 200);
			picture.SizeMode = PictureBoxSizeMode.Zoom;
			picture.BorderStyle = BorderStyle.FixedSingle;
			picture.Cursor = Cursors.Hand;
			picture.Click += new EventHandler(this.lamp_Click);
			this.Controls.Add(picture);
			System.IO.Stream imageStream = GetType().Assembly.GetManifestResourceStream("ElveZa.Images.Elsd.gif");
			if (imageStream != null)
				picture.Image = new Bitmap(imageStream);

			int y = 16;
			stateText = Value(this, 264, y, 326, null);
			y += 28;
			lampState = Row(Resources.GetString("Schematic_Lamp"), ref y, lamp_Click);
			signal = Row(Resources.GetString("Schematic_Signal"), ref y, null);
			gain = Row(Resources.GetString("Schematic_Gain"), ref y, gain_Click);
			gasPressure = Row(Resources.GetString("Schematic_GasPressure"), ref y, out gasPressureSetPoint, gasPressure_Click);
			nebulizer = Row(Resources.GetString("Schematic_Nebulizer"), ref y, out nebulizerSetPoint, nebulizer_Click);
			driftTube = Row(Resources.GetString("Schematic_DriftTube"), ref y, out driftTubeSetPoint, driftTube_Click);
			columnHeater = Row(Resources.GetString("Schematic_ColumnHeater"), ref y, out columnHeaterSetPoint, columnHeater_Click);
			columnHeaterRow = new Control[] { lastCaption, columnHeater, columnHeaterSetPoint };

			this.ClientSize = new Size(660, Math.Max(y, 232) + 16);
			this.Name = "ELSDSchematicForm";
			this.Text = Resources.GetString("InteractiveDisplayName");
			this.Activated += new EventHandler(this.ELSDSchematicForm_Activated);
			this.Deactivate += new EventHandler(this.ELSDSchematicForm_Deactivate);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Makes a label 20 pixels high. With a click handler it looks editable (edit font, border,
		/// hand cursor); without one it is plain status text.
		/// </summary>
		private static ConsoleLabel Value(Control parent, int x, int y, int width, EventHandler click)
		{
			ConsoleLabel label = new ConsoleLabel();
			label.ConsoleBackStyle = BackgroundStyleType.Panel;
			label.ConsoleFontStyle = click != null ? FontStyleType.EditText : FontStyleType.StatusText;
			label.Location = new Point(x, y);
			label.Size = new Size(width, 20);
			if (click != null)
			{
				label.Cursor = Cursors.Hand;
				label.BorderStyle = BorderStyle.FixedSingle;
				label.Click += click;
			}
			parent.Controls.Add(label);
			return label;
		}

		private ConsoleLabel Row(string caption, ref int y, out ConsoleLabel setPoint, EventHandler setPointClick)
		{
			ConsoleLabel actual = Row(caption, ref y, null);
			// Row has already moved y down by 28, so y - 28 puts the set point at x 500 on the
			// same line as its actual value.
			setPoint = Value(this, 500, y - 28, 90, setPointClick);
			return actual;
		}

		/// <summary>
		/// Places a caption at x 264 and its value at x 400 on line y, then moves y to the next
		/// line. Rows start at 44, below the state text at 16, so the seven rows end with y at 240
		/// and the form is 256 high.
		/// </summary>
		private ConsoleLabel Row(string caption, ref int y, EventHandler click)
		{
			ConsoleLabel label = Value(this, 264, y, 130, null);
			label.ConsoleFontStyle = FontStyleType.ParameterLabel;
			label.Text = caption;
			lastCaption = label;
			ConsoleLabel value = Value(this, 400, y, 90, click);
			y += 28;
			return value;
		}

		private void ELSDSchematicForm_Activated(object sender, EventArgs e)
		{
			// Runs once, on the first activation, because the remote is asked whether a column
			// heater is fitted only at that point.
			if (!initialized && iRemoteELSD != null)
			{
				initialized = true;
				if (!iRemoteELSD.ColumnHeaterPresent)
					foreach (Control c in columnHeaterRow)
						if (c != null)
							c.Visible = false;
			}
			realtimeThread.EnableUpdates = true;
			F1HelpFilter.SetHelpID(identityInfo, this, "Setting_the_Detector_Parameters");
		}

		private void ELSDSchematicForm_Deactivate(object sender, EventArgs e)
		{
			realtimeThread.EnableUpdates = false;
			F1HelpFilter.SetDefaultHelpID();
		}

		private void GetStatusThread(out object statusObject)
		{
			// Null tells DisplayStatusData to update only the offline and exclusive flags, as
			// happens when there is no remote or a read throws.
			statusObject = null;
			try
			{
				if (iRemoteELSD != null)
				{
					statusObject = iRemoteELSD.ELSDStatusXml;
					iRemoteELSD.GetNebulizerTemperature(out nebulizerSetPointValue, out nebulizerLimit);
					iRemoteELSD.GetDriftTubeTemperature(out driftTubeSetPointValue, out driftTubeLimit);
					iRemoteELSD.GetColumnHeaterTemperature(out columnHeaterSetPointValue, out columnHeaterLimit);
					statusOffline = !iRemoteELSD.IsOnLine;
					// Exclusive is read only while online, so an offline detector keeps its last
					// exclusive flag.
					if (!statusOffline)
						statusExclusive = iRemoteELSD.IsExclusive;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Shows one status; set points of -1 are off (the nebulizer's -2 is cooling), a gain of 0 is off.
		/// </summary>
		private void DisplayStatusData(object oStatusXml)
		{
			try
			{
				// The flags change the labels' fonts: on the form's own thread, here.
				base.Offline = statusOffline;
				if (!statusOffline)
					base.Exclusive = statusExclusive;
				toolbar.SetOffline("ELSD", base.Offline);
				// Returns only after the flags are set, so the toolbar and fonts follow the
				// offline state even without status XML.
				if (oStatusXml == null)
					return;
				XmlDocument doc = new XmlDocument();
				doc.LoadXml((string)oStatusXml);
				XmlNode ELSD = doc.DocumentElement;

				stateText.Text = ELSD["State"].InnerText;
				lampState.Text = ELSD["Lamp"].InnerText;
				signal.Text = ELSD["CurrentSignal"].InnerText;
				// Only the exact text 0.000 counts as off; any other gain text is shown as the
				// detector sent it.
				gain.Text = ELSD["Gain"].InnerText == "0.000" ? Resources.GetString("ELSD_Off") : ELSD["Gain"].InnerText;
				// Pressures are parsed with the invariant culture, multiplied by
				// Globals.PressureConversionFactor and shown with three decimals; a negative set
				// point shows as off.
				gasPressure.Text = string.Format("{0:0.000}", double.Parse(ELSD["GasPressure"].InnerText, NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor);
				double gasSetPoint = double.Parse(ELSD["GasPressureSetPoint"].InnerText, NumberFormatInfo.InvariantInfo);
				gasPressureSetPoint.Text = gasSetPoint < 0 ? Resources.GetString("ELSD_Off") : string.Format("{0:0.000}", gasSetPoint * Globals.PressureConversionFactor);
				nebulizer.Text = ELSD["NebulizerActualTemperature"].InnerText;
				nebulizerSetPoint.Text = SetPointText(ELSD["NebulizerSetPointTemperature"].InnerText);
				driftTube.Text = ELSD["DriftTubeActualTemperature"].InnerText;
				driftTubeSetPoint.Text = SetPointText(ELSD["DriftTubeSetPointTemperature"].InnerText);
				columnHeater.Text = ELSD["ColumnHeaterActualTemperature"].InnerText;
				columnHeaterSetPoint.Text = SetPointText(ELSD["ColumnHeaterSetPointTemperature"].InnerText);

				// The set point labels, lamp and gain included, take clicks only when the detector
				// is online and not exclusive.
				bool available = !base.Offline && !base.Exclusive;
				foreach (ConsoleLabel setPoint in new ConsoleLabel[] { lampState, gain, gasPressureSetPoint, nebulizerSetPoint, driftTubeSetPoint, columnHeaterSetPoint })
					setPoint.Enabled = available;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private static string SetPointText(string value)
		{
			// Example: "-1" gives the off text, "-2" gives the cooling text, and "45.0" comes back
			// as given, not reformatted.
			float v = Convert.ToSingle(value, NumberFormatInfo.InvariantInfo);
			if (v == -1f)
				return Resources.GetString("ELSD_Off");
			if (v == -2f)
				return Resources.GetString("ELSD_Cooling");
			return value;
		}

		private void lamp_Click(object sender, EventArgs e)
		{
			topForm.OnSetLamp(sender, e);
		}

		private void gain_Click(object sender, EventArgs e)
		{
			ELSDGainForm dialog = new ELSDGainForm();
			// The off text maps to 0, which ELSDGainForm shows as off again.
			dialog.Gain = gain.Text == Resources.GetString("ELSD_Off") ? 0 : Convert.ToSingle(gain.Text, NumberFormatInfo.InvariantInfo);
			if (dialog.ShowDialog() == DialogResult.OK)
				iRemoteELSD.Gain = dialog.Gain;
		}

		private void gasPressure_Click(object sender, EventArgs e)
		{
			ELSDGasFlowForm dialog = new ELSDGasFlowForm();
			// Dividing by the conversion factor undoes the multiplication in DisplayStatusData, so
			// the dialog and the remote see the status's units.
			dialog.GasPressure = Convert.ToSingle(gasPressure.Text) / (float)Globals.PressureConversionFactor;
			if (dialog.ShowDialog() == DialogResult.OK)
				iRemoteELSD.GasPressure = dialog.GasPressure;
		}

		private void nebulizer_Click(object sender, EventArgs e)
		{
			ELSDNebulizerForm dialog = new ELSDNebulizerForm();
			dialog.HasCooler = identityInfo.GetCustomBool("NEBULIZER_HAS_COOLER");
			// The nebulizer set point is passed as a power level, and the limit read at the last
			// poll goes back unchanged.
			dialog.PowerLevel = nebulizerSetPointValue;
			if (dialog.ShowDialog() == DialogResult.OK)
				iRemoteELSD.SetNebulizerTemperature(dialog.PowerLevel, nebulizerLimit);
		}

		private void driftTube_Click(object sender, EventArgs e)
		{
			ELSDTemperaturesForm dialog = new ELSDTemperaturesForm();
			// Drift tube set points are limited to 5–100; the column heater's go up to 150.
			dialog.Minimum = 5;
			dialog.Maximum = 100;
			dialog.SetPoint = driftTubeSetPointValue;
			dialog.Limit = driftTubeLimit;
			dialog.TemperatureChannel = Resources.GetString("SetDriftTubeTemperature");
			if (dialog.ShowDialog() == DialogResult.OK)
				iRemoteELSD.SetDriftTubeTemperature(dialog.SetPoint, dialog.Limit);
		}

		private void columnHeater_Click(object sender, EventArgs e)
		{
			ELSDTemperaturesForm dialog = new ELSDTemperaturesForm();
			dialog.Minimum = 5;
			dialog.Maximum = 150;
			dialog.SetPoint = columnHeaterSetPointValue;
			dialog.Limit = columnHeaterLimit;
			dialog.TemperatureChannel = Resources.GetString("ColumnHeaterTemperatureChannel");
			if (dialog.ShowDialog() == DialogResult.OK)
				iRemoteELSD.SetColumnHeaterTemperature(dialog.SetPoint, dialog.Limit);
		}
	}
}
