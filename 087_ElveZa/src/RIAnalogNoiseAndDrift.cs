/*
 * A dialog for the RI detector's analog noise and drift diagnostic. The constructor lays out its
 * controls and hands the buttons, labels, counter and results panel to DiagDialogBaseClass through
 * its properties. The overrides give that base class the steps it needs: start both tests, abort,
 * poll status, fetch the combined results and show them. DisplayResults keeps the results XML in
 * xmlResult, so the Print button and the static XmlToText converter can turn it into text later.
 */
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
	/// The RI detector's analog noise and drift test: Start runs the noise test and the drift test
	/// (the detector reports the function while they run); the results show the peak-to-peak noise
	/// and the drift per hour.
	/// </summary>
	public class RIAnalogNoiseAndDrift : DiagDialogBaseClass
	{
		/// <summary>
		/// Assigned once in the constructor; every test, abort, status and results call goes
		/// through it.
		/// </summary>
		private IRemoteRI iRemoteRI = null;
		private ConsoleButton startStopButton = new ConsoleButton();
		private ConsoleButton closeButton = new ConsoleButton();
		private ConsoleButton resultsButton = new ConsoleButton();
		private ConsoleButton printButton = new ConsoleButton();
		private ConsoleLabel functionState = new ConsoleLabel();
		private Talrelor.Controls.CounterControl runtimeCounter = new Talrelor.Controls.CounterControl();
		private Panel resultsPanel = new Panel();
		private ConsoleLabel noiseBox = new ConsoleLabel();
		private ConsoleLabel driftBox = new ConsoleLabel();
		/// <summary>
		/// Outer XML of the last results shown, written by DisplayResults. It stays null until
		/// then, which is why Print starts disabled.
		/// </summary>
		private string xmlResult;

		public RIAnalogNoiseAndDrift(IRemoteRI iRemote)
		{
			Text = Resources.GetString("Menu_NoiseAndDrift");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			// The results panel below fills the remaining 120 pixels from y = 80 to the bottom of
			// this 200-pixel client area.
			ClientSize = new Size(330, 200);
			Place(functionState, 10, 10, 200);
			runtimeCounter.Location = new Point(220, 10);
			runtimeCounter.Size = new Size(100, 20);
			Controls.Add(runtimeCounter);
			startStopButton.SetBounds(10, 45, 90, 25);
			resultsButton.SetBounds(120, 45, 90, 25);
			closeButton.SetBounds(230, 45, 90, 25);
			resultsButton.Text = Resources.GetString("Button_Results");
			closeButton.Text = Resources.GetString("Button_Close");
			Controls.AddRange(new Control[] { startStopButton, resultsButton, closeButton });
			resultsPanel.SetBounds(0, 80, 330, 120);
			Controls.Add(resultsPanel);
			AddRow(Resources.GetString("RINoise_Noise"), noiseBox, 10);
			AddRow(Resources.GetString("RINoise_Drift"), driftBox, 40);
			printButton.SetBounds(230, 80, 90, 25);
			printButton.Text = Resources.GetString("Button_Print");
			printButton.Enabled = false;
			// The delegate reads xmlResult when the button is clicked, not when it is built, so it
			// always prints the latest results.
			printButton.Click += delegate { Print(XmlToText(xmlResult)); };
			resultsPanel.Controls.Add(printButton);

			iRemoteRI = iRemote;
			StartStopButton = startStopButton;
			CloseButton = closeButton;
			FunctionStateLabel = functionState;
			RuntimeCounter = runtimeCounter;
			BottomControl = resultsPanel;
			ResultsButton = resultsButton;
			// InstrIdentifier must be set after iRemoteRI, because it is read from the remote
			// object.
			InstrIdentifier = iRemoteRI.RIName;
			FunctionNameToLog = Resources.GetString("RINoiseDrift_FunctionName");
			FunctionName = AcquityResources.GetICSEnumeration(null, "tFunction", "Fid_NoiseAndDrift_1003");
		}

		/// <summary>
		/// All controls placed this way get a fixed 20-pixel height.
		/// </summary>
		private void Place(Control c, int x, int y, int width)
		{
			c.SetBounds(x, y, width, 20);
			Controls.Add(c);
		}

		/// <summary>
		/// Each row is a 100-pixel caption at x = 10 and its value box at x = 115, both at the
		/// given y inside the results panel. The calls with y = 10 and y = 40 stack the noise row
		/// above the drift row.
		/// </summary>
		private void AddRow(string caption, ConsoleLabel box, int y)
		{
			resultsPanel.Controls.Add(new Label { Text = caption, Location = new Point(10, y), Size = new Size(100, 20) });
			box.SetBounds(115, y, 100, 20);
			resultsPanel.Controls.Add(box);
		}

		protected override void ClearResults()
		{
			noiseBox.Text = "";
			driftBox.Text = "";
		}

		protected override bool Start()
		{
			// Print stays disabled while a run is in progress, so stale results from an earlier
			// run cannot be printed.
			printButton.Enabled = false;
			// The && short-circuits: the drift test runs only if the noise test returned true, and
			// either failure makes Start return false.
			return iRemoteRI.PerformNoiseTest() && iRemoteRI.PerformDriftTest();
		}

		protected override void InstrumentAbort()
		{
			iRemoteRI.ResetRI();
		}

		/// <summary>Both tests' results under one NoiseDriftTest element.</summary>
		protected override void GetResults(out string resultsXml, out bool xmlResults)
		{
			string noise, drift;
			iRemoteRI.GetNoiseTestResults(out noise);
			iRemoteRI.GetDriftTestResults(out drift);
			// The two fragments are joined raw under one root, so the whole string is well-formed
			// only if each fragment is well-formed or empty. If both are empty, the result is
			// "<NoiseDriftTest></NoiseDriftTest>".
			resultsXml = "<NoiseDriftTest>" + noise + drift + "</NoiseDriftTest>";
			// True tells the caller that resultsXml holds XML rather than plain text.
			xmlResults = true;
		}

		protected override void DisplayResults(XmlNode resultsRoot)
		{
			xmlResult = resultsRoot.OuterXml;
			noiseBox.Text = Value(resultsRoot, "Noise");
			driftBox.Text = Value(resultsRoot, "Drift");
			printButton.Enabled = true;
		}

		protected override Queue GetStatusAndData()
		{
			Queue fifoQueue = new Queue();
			fifoQueue.Enqueue(iRemoteRI.StatusXml);
			return fifoQueue;
		}

		protected override void OnDiagResultsAvailable()
		{
			// If the results are not already being shown, the results button's click handler is
			// called directly, as if the button had been pressed.
			if (false == bShowResults)
				resultsButton_Click(this, new EventArgs());
		}

		static string Value(XmlNode root, string name)
		{
			// ".//" searches every descendant and takes the first match in document order. For
			// example, "Noise" finds a <Noise> element at any depth; a missing element gives an
			// empty string.
			XmlNode n = root.SelectSingleNode(".//" + name);
			return n == null ? "" : n.InnerText;
		}

		/// <summary>
		/// Converts the noise and drift results XML to plain text; on any failure the XML is returned unchanged.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				// A null resolver stops LoadXml from fetching any external DTD or entity named in
				// the input.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(xmlIn);
				XmlNode root = xmlDoc.DocumentElement;
				StringBuilder s = new StringBuilder();
				// The RI_Results text is the format string and the function name fills its {0}. A
				// malformed format throws FormatException, which the catch below handles.
				s.AppendFormat(Resources.GetString("RI_Results"), Resources.GetString("RINoiseDrift_FunctionName"));
				s.Append(Resources.GetString("RINoise_Noise")).Append(' ').Append(Value(root, "Noise")).Append("\r\n");
				s.Append(Resources.GetString("RINoise_Drift")).Append(' ').Append(Value(root, "Drift")).Append("\r\n");
				return s.ToString();
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
			// This is reached only after an exception, so callers get the unconverted XML instead
			// of text.
			return xmlIn;
		}
	}
}
