// Written for the TUV plug-in from its callers (TUVFormManager.StatusControl; the console reads it as an
// IStatusControl), after the PDA's status control: the TUV's name, state and channel A reading in the system
// status, and its lamp-hours warning.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// The TUV's entry in the system status.
	/// </summary>
	public class TUVStatusControl : StatusControl, IStatusControl
	{
		private RealtimeThread realtimeThread;
		private ConsoleLabel nameLabel, stateLabel, valueLabel;
		private IRemoteTUV iRemoteTUV;
		private string instrumentID = "";
		private XmlNode tuvRoot = null;

		public TUVStatusControl()
		{
			InitializeComponent();
			nameLabel.Text = Resources.GetString("TUVName");
		}

		public TUVStatusControl(IRemoteTUV iRemote, bool useLongName)
		{
			try
			{
				iRemoteTUV = iRemote;
				InitializeComponent();
				instrumentID = iRemoteTUV.Name;
				nameLabel.Text = useLongName ? iRemoteTUV.ProductName + " " + instrumentID : iRemoteTUV.ProductName;
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			statusObject = null;
			try
			{
				statusObject = InstrumentGlobals<IRemoteTUV>.StatusXml(instrumentID);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// The state, and channel A's absorbance while the lamp is on (else the lamp state).
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			try
			{
				bool offline = !InstrumentGlobals<IRemoteTUV>.IsOnline(instrumentID);
				stateLabel.Offline = valueLabel.Offline = offline;
				if (statusObject == null)
				{
					tuvRoot = null;
					return;
				}
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml((string)statusObject);
				tuvRoot = doc.DocumentElement;
				stateLabel.Text = tuvRoot["State"].InnerText;
				string lamp = tuvRoot["Lamp"].InnerText;
				valueLabel.Text = lamp == Resources.GetICSEnumeration("tLampState", "LampOn_3")
					? tuvRoot["ChannelA"]["Absorbance"].InnerText + " AU" : lamp;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public void UpdateControl()
		{
			if (realtimeThread != null)
				realtimeThread.OneShotUpdate();
		}

		/// <summary>
		/// The lamp-hours warning when the lamp has burnt longer than its threshold (a threshold of 0 turns it off).
		/// </summary>
		public string MaintenanceThresholdExceededText
		{
			get
			{
				if (tuvRoot == null)
					return string.Empty;
				double hours = Convert.ToDouble(tuvRoot["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);
				double thr = Convert.ToDouble(tuvRoot["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
				return hours > thr && thr > 0 ? Resources.GetString("TUVLampHoursWarning") + "\n" : string.Empty;
			}
		}

		public int SystemRank { get { return 22; } }

		/// <summary>
		/// No instrument dialog is shown; the output is always null.
		/// </summary>
		public void ShowInstDialog(string name, string inputXml, out string outputXml)
		{
			outputXml = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && realtimeThread != null)
			{
				realtimeThread.EnableUpdates = false;
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
			}
			base.Dispose(disposing);
		}

		private ConsoleLabel NewLabel(string name, int y, FontStyleType font)
		{
			ConsoleLabel l = new ConsoleLabel();
			l.Name = name;
			l.BackColor = Color.FromArgb(226, 234, 243);
			l.ConsoleBackStyle = BackgroundStyleType.ControlItem;
			l.ConsoleFontStyle = font;
			l.ForeColor = Color.SlateGray;
			l.NumericFormat = ConsoleLabel.NumericFormatEnum.RightJustified;
			l.SetBounds(4, y, 150, 18);
			Controls.Add(l);
			return l;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.nameLabel = NewLabel("nameLabel", 2, FontStyleType.TitleText);
			this.stateLabel = NewLabel("stateLabel", 22, FontStyleType.SetDataText);
			this.valueLabel = NewLabel("valueLabel", 42, FontStyleType.ValueText);
			this.valueLabel.ForeColor = Color.Navy;
			this.BackColor = Color.FromArgb(226, 234, 243);
			this.Name = "TUVStatusControl";
			this.Size = new Size(158, 64);
			this.ResumeLayout(false);
		}
	}
}
