/*
 * Runs a PDA wavelength calibration check as a dialog built on DiagDialogBaseClass, whose
 * overridden hooks supply the instrument-specific steps. Start asks the remote PDA to run the
 * check, GetResults fetches its XML, and DisplayResults shows the pass flag and error value.
 * DisplayResults also keeps the whole result in xmlResult, which the print button later turns into
 * text through XmlToText. The print button is off from Start until DisplayResults runs, so only a
 * finished result can be printed.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{	
	/// <summary>
	/// Diagnostic dialog that verifies the PDA wavelength calibration.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PDACalibrationVerification : DiagDialogBaseClass
	{
		/// <summary>
		/// Static because the static XmlToText also needs CALIBRATEWAVELENGTH for its printed
		/// title.
		/// </summary>
		private static string CALIBRATING = Resources.GetICSEnumeration("tFunction", "Fid_Function_1007");
		private static string CALIBRATEWAVELENGTH = Resources.GetString("PDACalibrateVerification_VerifyingcalibrationLog");
		private ConsoleButton startStopButton;
		private ConsoleButton closeButton;
		private ConsoleLabel functionState;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel4;
		private ConsoleLabel calErrorNm;
		private ConsoleLabel consoleLabel5;
		private ConsoleLabel consoleLabel1;
		private ConsoleButton printButton;
		/// <summary>
		/// Outer XML of the last result: written by DisplayResults, read by the print handler.
		/// </summary>
		private string xmlResult;
		private ConsoleButton resultsButton;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel passedLabel;
		private string YES = Resources.GetString("Yes");
		private string NO = Resources.GetString("No");
		private IRemotePDA iRemotePDA = null;
		private System.Windows.Forms.Panel resultsPanel;
		/// <summary>
		/// filename and parentHelpID hold the help context that was active before this dialog,
		/// saved on Activated and restored on Deactivate.
		/// </summary>
		private string filename;
		private string parentHelpID;
		private ConsoleButton helpButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds only the controls and leaves iRemotePDA null; the run hooks dereference it, so a
		/// working dialog needs the other constructor.
		/// </summary>
		public PDACalibrationVerification()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public PDACalibrationVerification(IRemotePDA iRemote) : base(false)
		{
			try
			{
				// Any exception below is swallowed, so a failure part way leaves the dialog only
				// partly set up.
				InitializeComponent();

				//change screen background
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Workspace);

				iRemotePDA = iRemote;

				// Hands the dialog's own controls to the base class through its properties.
				StartStopButton = startStopButton;
				CloseButton = closeButton;
				FunctionStateLabel = functionState;
				RuntimeCounter = runtimeCounter;
				BottomControl = resultsPanel;
				ResultsButton = resultsButton;				

				//unique to every diag dialog
				//these should be set in your derived form's constructor
				InstrIdentifier = PDAGlobals.Compat(iRemotePDA.Name).PDAName;
				FunctionName	= CALIBRATING;
				FunctionNameToLog = CALIBRATEWAVELENGTH;
				
				// Captures the window height, caption bar included, as first laid out, before any
				// results are shown; for example a caption of 23 and a client height of 300 give
				// 323.
				heightHideResults = (SystemInformation.CaptionHeight + ClientSize.Height);

			}
			catch (Exception)
			{
				//do nothing
			}
		}		
		

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)	components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDACalibrationVerification));
			this.startStopButton = new ElveZa.ConsoleButton();
			this.closeButton = new ElveZa.ConsoleButton();
			this.functionState = new ElveZa.ConsoleLabel();
			this.runtimeCounter = new Talrelor.Controls.CounterControl();
			this.resultsPanel = new System.Windows.Forms.Panel();
			this.passedLabel = new ElveZa.ConsoleLabel();
			this.consoleLabel3 = new ElveZa.ConsoleLabel();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.printButton = new ElveZa.ConsoleButton();
			this.consoleLabel4 = new ElveZa.ConsoleLabel();
			this.calErrorNm = new ElveZa.ConsoleLabel();
			this.consoleLabel5 = new ElveZa.ConsoleLabel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.resultsButton = new ElveZa.ConsoleButton();
			this.helpButton = new ElveZa.ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
			this.resultsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.passedLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calErrorNm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// startStopButton
			// 
			this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
			this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.startStopButton.Exclusive = false;
			resources.ApplyResources(this.startStopButton, "startStopButton");
			this.startStopButton.ForeColor = System.Drawing.Color.Black;
			this.startStopButton.HasError = false;
			this.startStopButton.Name = "startStopButton";
			this.startStopButton.Offline = false;
			this.startStopButton.ToolTip = "";
			this.startStopButton.UseVisualStyleBackColor = false;
			// 
			// closeButton
			// 
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Exclusive = false;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.ForeColor = System.Drawing.Color.Black;
			this.closeButton.HasError = false;
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.ToolTip = "";
			this.closeButton.UseVisualStyleBackColor = false;
			// 
			// functionState
			// 
			this.functionState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
			this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.Data1;
			this.functionState.DecimalPlaces = -1;
			this.functionState.Exclusive = false;
			resources.ApplyResources(this.functionState, "functionState");
			this.functionState.ForeColor = System.Drawing.Color.Navy;
			this.functionState.Name = "functionState";
			this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Additive;
			this.functionState.Offline = false;
			this.functionState.WordWrap = false;
			// 
			// runtimeCounter
			// 
			this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
			this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.UnitData2;
			this.runtimeCounter.CounterHeight = 20;
			this.runtimeCounter.CounterY = 1;
			this.runtimeCounter.DecimalPlaces = 1;
			this.runtimeCounter.EnableThumbDragging = true;
			this.runtimeCounter.EnableWarningPoint = false;
			this.runtimeCounter.Exclusive = false;
			resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
			this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
			this.runtimeCounter.IsWaste = false;
			this.runtimeCounter.Maximum = 2;
			this.runtimeCounter.Minimum = 0;
			this.runtimeCounter.Name = "runtimeCounter";
			this.runtimeCounter.Offline = false;
			this.runtimeCounter.SetPoint = 2;
			this.runtimeCounter.SetWarningPointColor = System.Drawing.Color.Green;
			this.runtimeCounter.ShowExtents = true;
			this.runtimeCounter.ShowMaximum = true;
			this.runtimeCounter.ShowMinimum = true;
			this.runtimeCounter.ShowSetPointLine = true;
			this.runtimeCounter.ShowTickMarks = false;
			this.runtimeCounter.ShowWarningPointLine = false;
			this.runtimeCounter.Unbounded = false;
			this.runtimeCounter.Value = 0;
			this.runtimeCounter.WarningPoint = 2;
			// 
			// resultsPanel
			// 
			this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resultsPanel.Controls.Add(this.passedLabel);
			this.resultsPanel.Controls.Add(this.consoleLabel3);
			this.resultsPanel.Controls.Add(this.consoleLabel2);
			this.resultsPanel.Controls.Add(this.printButton);
			this.resultsPanel.Controls.Add(this.consoleLabel4);
			this.resultsPanel.Controls.Add(this.calErrorNm);
			this.resultsPanel.Controls.Add(this.consoleLabel5);
			resources.ApplyResources(this.resultsPanel, "resultsPanel");
			this.resultsPanel.ForeColor = System.Drawing.Color.Red;
			this.resultsPanel.Name = "resultsPanel";
			// 
			// passedLabel
			// 
			this.passedLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.passedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace_Subtle;
			this.passedLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold_NumericData2;
			this.passedLabel.DecimalPlaces = -1;
			this.passedLabel.Exclusive = false;
			resources.ApplyResources(this.passedLabel, "passedLabel");
			this.passedLabel.ForeColor = System.Drawing.Color.Navy;
			this.passedLabel.Name = "passedLabel";
			this.passedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Additive;
			this.passedLabel.Offline = false;
			this.passedLabel.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace_Subtle;
			this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.SensorLabel2;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Additive;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace_Subtle;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.SensorData2;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Additive;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.WordWrap = false;
			// 
			// printButton
			// 
			this.printButton.BackColor = System.Drawing.Color.GreenYellow;
			this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			resources.ApplyResources(this.printButton, "printButton");
			this.printButton.Exclusive = false;
			this.printButton.ForeColor = System.Drawing.Color.Black;
			this.printButton.HasError = false;
			this.printButton.Name = "printButton";
			this.printButton.Offline = false;
			this.printButton.ToolTip = "";
			this.printButton.UseVisualStyleBackColor = false;
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace_Subtle;
			this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.SensorLabel2;
			this.consoleLabel4.DecimalPlaces = -1;
			this.consoleLabel4.Exclusive = false;
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Additive;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.WordWrap = false;
			// 
			// calErrorNm
			// 
			this.calErrorNm.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.calErrorNm.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace_Subtle;
			this.calErrorNm.ConsoleFontStyle = ElveZa.FontStyleType.Bold_NumericData2;
			this.calErrorNm.DecimalPlaces = -1;
			this.calErrorNm.Exclusive = false;
			resources.ApplyResources(this.calErrorNm, "calErrorNm");
			this.calErrorNm.ForeColor = System.Drawing.Color.Navy;
			this.calErrorNm.Name = "calErrorNm";
			this.calErrorNm.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Additive;
			this.calErrorNm.Offline = false;
			this.calErrorNm.WordWrap = false;
			// 
			// consoleLabel5
			// 
			this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace_Subtle;
			this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.SensorData1;
			this.consoleLabel5.DecimalPlaces = -1;
			this.consoleLabel5.Exclusive = false;
			resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
			this.consoleLabel5.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Additive;
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.WordWrap = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.SensorLabel2;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Additive;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// resultsButton
			// 
			this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
			this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.resultsButton.Exclusive = false;
			resources.ApplyResources(this.resultsButton, "resultsButton");
			this.resultsButton.ForeColor = System.Drawing.Color.Black;
			this.resultsButton.HasError = false;
			this.resultsButton.Name = "resultsButton";
			this.resultsButton.Offline = false;
			this.resultsButton.ToolTip = "";
			this.resultsButton.UseVisualStyleBackColor = false;
			// 
			// helpButton
			// 
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.helpButton.Exclusive = false;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			this.helpButton.Visible = false;
			// 
			// PDACalibrationVerification
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.CancelButton = this.closeButton;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.resultsButton);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.resultsPanel);
			this.Controls.Add(this.startStopButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.runtimeCounter);
			this.Controls.Add(this.functionState);
			this.Name = "PDACalibrationVerification";
			this.Activated += new System.EventHandler(this.PDACalibrationVerification_Activated);
			this.Deactivate += new System.EventHandler(this.PDACalibrationVerification_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
			this.resultsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.passedLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calErrorNm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// call the actual function to drill data
		/// </summary>
		/// <returns></returns>
		protected override bool Start()
		{
			printButton.Enabled = false;  // Disable print button while a diag is running to eliminate CRSM support for printing while running.
			// The bool returned by the remote call is passed straight back to the base class.
			return iRemotePDA.PerformVerifyCalibration();
		}
		
		protected override void ClearResults()
		{
			//Clear the results
			passedLabel.Text = "";
			calErrorNm.Text = "";
		}
		
		/// <summary>
		/// get section headers in xml for StatusUpdate
		/// </summary>
		/// <returns>Queue</returns>
		protected override Queue GetStatusAndData()
		{
			// Holds exactly one entry, the PDA's status XML.
			Queue statusQ = new Queue();  
			statusQ.Enqueue(PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml);
			
			return statusQ;
		}


		/// <summary>
		/// Call the sole remote instrument Abort function
		/// </summary>
		protected override void InstrumentAbort()
		{
			// Aborting is done by resetting the PDA.
			iRemotePDA.ResetPDA();
		}

		protected override void DisplayResults(XmlNode resultsRoot)
		{		
			xmlResult = resultsRoot.OuterXml;
			// Only the exact text "true" counts as passed, so "True" or "1" shows NO; a missing
			// CalPassed element makes the indexer return null and this line throw.
			bool passed = (resultsRoot["CalPassed"].InnerText == "true");
			if (passed)
				passedLabel.Text = YES;
			else
				passedLabel.Text = NO;
			
			// The deviation is shown as the raw element text, with no numeric formatting.
			calErrorNm.Text = resultsRoot["CalErrorNm"].InnerText;

			printButton.Enabled = true;  // Results are available, enable the print button once again.
		}

		protected override void AdditionalStatusUpdateRunningOrNot(XmlNode asRoot) {
		}

		protected override void GetResults(out string resultsXml, out bool xmlResults)
		{
			iRemotePDA.GetVerifyCalibrationResults(out resultsXml);
			// Tells the base class that resultsXml holds XML.
			xmlResults = true;
		}

		/// <summary>
		/// convert the XML result to text, then print
		/// </summary>
		private void printButton_Click(object sender, EventArgs e)
		{
			string printText = XmlToText(xmlResult);
			Print(printText);
		}

		private void PDACalibrationVerification_Activated(object sender, System.EventArgs e)
		{
			// Saves the current help ID before replacing it with this dialog's topic, so
			// Deactivate can restore it.
			F1HelpFilter.GetHelpID(ref filename, ref parentHelpID);
			F1HelpFilter.SetHelpID (Identity.Info(), this, "HelpID_CalibratingThePDA" );
		}

		private void PDACalibrationVerification_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID (filename, parentHelpID);
		}

		/// <summary>
		/// convert the XML result to Text for use in printing
		/// </summary>
		public static string XmlToText(string xmlIn) 
		{
			// On bad XML or a missing element, the exception is logged and the input string is
			// returned unchanged.
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xmlIn);
			
				XmlNode node = doc.DocumentElement;
				StringBuilder strX = new StringBuilder();

				// The PDA_Title resource is a format string, and CALIBRATEWAVELENGTH fills its
				// first placeholder.
				strX.AppendFormat(Resources.GetString("PDA_Title"),CALIBRATEWAVELENGTH);

				if (node["CalPassed"].InnerText == "true")  strX.Append(Resources.GetString("PDATest_Passed"));
				else  strX.Append(Resources.GetString("PDATest_Failed"));

				strX.AppendFormat(Resources.GetString("PDACalibrateWavelength_Deviation"), node["CalErrorNm"].InnerText);

				return strX.ToString();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

			//just return the string if conversion failed
			return xmlIn;
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		protected override void OnDiagResultsAvailable()
		{
			// Opens the results through the results button's own handler, but only when
			// bShowResults is false.
			if (!bShowResults)
				base.resultsButton_Click(this, new EventArgs());
		}		
	}
}
