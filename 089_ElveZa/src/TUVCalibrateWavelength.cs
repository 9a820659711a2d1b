// Written for the TUV plug-in from its callers (the top form's Maintain > Calibrate, and TUVFormManager.XmlToText
// for calibration results), after the TUV's noise-and-drift dialog: the wavelength calibration run through the
// diagnostic dialog base (start, status while it runs, results when the detector is idle again).
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Runs the detector's wavelength calibration and shows the peaks it found.
	/// </summary>
	public class TUVCalibrateWavelength : DiagDialogBaseClass
	{
		private IRemoteTUV iRemoteTUV = null;
		private Button startStopButton, closeButton;
		private ConsoleLabel functionState;
		private Panel resultsPanel;
		private TextBox results;

		public TUVCalibrateWavelength(IRemoteTUV iRemote) : base(true)
		{
			InitializeComponent();
			iRemoteTUV = iRemote;
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ScreenLabel);
			StartStopButton = startStopButton;
			CloseButton = closeButton;
			FunctionStateLabel = functionState;
			BottomControl = resultsPanel;
			InstrIdentifier = iRemoteTUV.TuvName;
			FunctionName = Resources.GetICSEnumeration("tFunction", "Fid_Calibrate_1004");
			FunctionNameToLog = Resources.GetString("TUVCalibrateWavelength_Caption");
		}

		protected override bool Start()
		{
			return iRemoteTUV.PerformCalibration();
		}

		protected override void ClearResults()
		{
			results.Text = "";
		}

		protected override Queue GetStatusAndData()
		{
			Queue q = new Queue();
			q.Enqueue(iRemoteTUV.TuvStatusXml);
			return q;
		}

		protected override void InstrumentAbort()
		{
			iRemoteTUV.ResetTuv();
		}

		protected override void GetResults(out string resultsXml, out bool xmlResults)
		{
			iRemoteTUV.GetCalibrationResults(out resultsXml);
			xmlResults = true;
		}

		protected override void DisplayResults(XmlNode resultsRoot)
		{
			results.Text = XmlToText(resultsRoot.OuterXml).Replace("\n", Environment.NewLine);
		}

		/// <summary>
		/// The calibration results as text: the error code, then each peak's wavelength and absorbance.
		/// Text that is no XML comes back as it is.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xmlIn);
				XmlNode root = doc.DocumentElement;
				StringBuilder sb = new StringBuilder();
				sb.Append(Resources.GetString("TUVCalibrateWavelength_ResultsTitle")).Append('\n');
				sb.AppendFormat(Resources.GetString("TUVCalibrateWavelength_Error"), root["Error"].InnerText).Append('\n');
				int peaks = Convert.ToInt32(root["NumberOfPeaks"].InnerText);
				for (int i = 1; i <= peaks; i++)
					sb.AppendFormat(Resources.GetString("TUVCalibrateWavelength_Peak"), i,
						root["Peak" + i + "Wavelen"].InnerText, root["Peak" + i + "Absorb"].InnerText).Append('\n');
				return sb.ToString();
			}
			catch (Exception)
			{
				return xmlIn;
			}
		}

		private void InitializeComponent()
		{
			this.startStopButton = new Button();
			this.closeButton = new Button();
			this.functionState = new ConsoleLabel();
			this.resultsPanel = new Panel();
			this.results = new TextBox();
			this.SuspendLayout();
			this.functionState.SetBounds(12, 12, 300, 20);
			this.functionState.ConsoleBackStyle = BackgroundStyleType.Never;
			this.functionState.BackColor = Color.Transparent;
			this.results.Multiline = true;
			this.results.ReadOnly = true;
			this.results.Dock = DockStyle.Fill;
			this.resultsPanel.SetBounds(12, 40, 360, 140);
			this.resultsPanel.Controls.Add(this.results);
			this.startStopButton.SetBounds(216, 190, 75, 28);
			this.startStopButton.Name = "startStopButton";
			this.startStopButton.Text = Resources.GetString("DiagBase_Start");
			this.closeButton.SetBounds(297, 190, 75, 28);
			this.closeButton.Name = "closeButton";
			this.closeButton.Text = Resources.GetString("Button_Close");
			this.closeButton.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { functionState, resultsPanel, startStopButton, closeButton });
			this.ClientSize = new Size(384, 228);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "TUVCalibrateWavelength";
			this.Text = Resources.GetString("TUVCalibrateWavelength_Caption");
			this.ResumeLayout(false);
		}
	}
}
