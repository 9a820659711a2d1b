/*
 * Lamp normalization dialog built on DiagDialogBaseClass. The constructor hands its labels,
 * counter, buttons and results panel to base properties. Its overrides read status and results
 * from the remote, show error text, and reset the detector on abort. DisplayResults keeps the
 * results XML, which the print button turns into a text report through XmlToText. Activation swaps
 * the F1 help target, and deactivation restores it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Talrelor.Controls;
using ElveZa.Remote;


namespace ElveZa
{
	public class ELSDNormalizeLampForm : DiagDialogBaseClass
	{
		/// <summary>
		/// Written by DisplayResults and read by printButton_Click to build the printed report.
		/// </summary>
		private string  xmlResult;
		private string  LAMPNORMALIZATION       = Resources.GetString("ELSDLampNormalization");
		/// <summary>
		/// These are static so that the static XmlToText can use them too.
		/// </summary>
		private static string YES               = Resources.GetString("Yes");
		private static string NO                = Resources.GetString("No");
		private System.Windows.Forms.Panel resultsPanel;
		private ConsoleLabel consoleLabel9;
		private ConsoleLabel consoleLabel10;
		private ConsoleLabel consoleLabel12;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button resultsButton;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private ConsoleLabel resultPassed;
		private ConsoleLabel resultValue;
		private ConsoleLabel functionState;
		private ConsoleLabel runtimeLabel;

		
		private ElveZa.Remote.IRemoteELSD	iRemoteELSD	= null;

		/// <summary>
		/// filename and keyword keep the help ID that was active before this dialog, so Deactivate
		/// can restore it.
		/// </summary>
		private string			filename;
		private string			keyword;
		private static IdentityInfo	identityInfo = Identity.Info();
		private ConsoleLabel errorMessage;


		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds only the layout: the remote stays null and no controls are handed to the base
		/// class.
		/// </summary>
		public ELSDNormalizeLampForm()
		{
			try
			{
				InitializeComponent();
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public ELSDNormalizeLampForm(ElveZa.Remote.IRemoteELSD iRemote)
		{
			try
			{
				// The remote is kept before the layout is built: the base class's status thread
				// polls GetStatusAndData as soon as the dialog has a handle.
				iRemoteELSD			= iRemote;
				InitializeComponent();

				FunctionStateLabel	= functionState;
				RuntimeCounter		= runtimeCounter;

				CloseButton		= closeButton;
				BottomControl	= resultsPanel;
				ResultsButton	= resultsButton;

				// The same caption is used both for display and for logging.
				FunctionName		= LAMPNORMALIZATION;
				FunctionNameToLog	= LAMPNORMALIZATION;
			}
			catch(Exception)
			{
				
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override Queue GetStatusAndData()
		{
			// The queue holds a single item, the raw status XML string.
			Queue q = new Queue();

			q.Enqueue(iRemoteELSD.ELSDStatusXml);

			return q;
		}

		protected override void GetResults(out string resultsXml, out bool xmlResults) 
		{
			iRemoteELSD.GetLampNormalizationResults(out resultsXml);
				
			// The results are always reported as XML.
			xmlResults = true;
		}

		protected override void DisplayResults(XmlNode resultsRoot) 
		{
			xmlResult	 = resultsRoot.OuterXml;

			// Any text other than exactly "true" shows No.
			if (resultsRoot["Result"].InnerText =="true")
				resultPassed.Text = YES;
			else
				resultPassed.Text = NO;
			
			resultValue.Text = resultsRoot["RaylieghFactor"].InnerText;
			printButton.Enabled	=	true;
		}

		protected override void AdditionalStatusUpdateRunningOrNot(XmlNode asRoot)
		{
			string ELSDFunctionState = asRoot["State"].InnerText;

			// The state is compared with a localized resource string. On error the alarm Type text
			// is shown, or a generic ELSD error when Type is empty; any other state clears the
			// message.
			if( ELSDFunctionState == Resources.GetString("State_Error") ) 
			{
				XmlNode alarm = asRoot["LedAlarm"];

				if (alarm["Type"].InnerText != "")
					errorMessage.TruncatedText = alarm["Type"].InnerText;
				else
					errorMessage.TruncatedText = Resources.GetString("Error_ELSDError");
			}
			else
			{
				errorMessage.TruncatedText = string.Empty;
			}

		}

		protected override void InstrumentAbort()
		{
			iRemoteELSD.ResetELSD();
		}

		/// <summary>
		/// Builds the report from the title, the Yes/No result line and the factor line, each taken
		/// from format resources. If parsing fails or an element is missing, the error is logged
		/// and the input string is returned unchanged.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			try
			{
				XmlDocument xdoc				= new XmlDocument();
				xdoc.LoadXml(xmlIn);

				XmlNode xmlFunctionNode			= xdoc.DocumentElement;

				StringBuilder		CSVFormat	= new StringBuilder();

				CSVFormat.Append(Resources.GetString("ELSDDetectorNormalizeLamp_ResultsTitle"));				

				if(xmlFunctionNode["Result"].InnerText =="true")
					CSVFormat.AppendFormat(Resources.GetString("ELSDDetectorNormalizeLamp_ResultsResult"), YES);
				else
					CSVFormat.AppendFormat(Resources.GetString("ELSDDetectorNormalizeLamp_ResultsResult"), NO);

				CSVFormat.AppendFormat(Resources.GetString("ELSDDetectorNormalizeLamp_ResultsRaylieghFactor"), xmlFunctionNode["RaylieghFactor"].InnerText);

				return CSVFormat.ToString();

			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}

			return xmlIn;
		}



		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDNormalizeLampForm));
			this.resultsButton = new System.Windows.Forms.Button();
			this.runtimeCounter = new Talrelor.Controls.CounterControl();
			this.runtimeLabel = new ElveZa.ConsoleLabel();
			this.resultsPanel = new System.Windows.Forms.Panel();
			this.consoleLabel9 = new ElveZa.ConsoleLabel();
			this.consoleLabel10 = new ElveZa.ConsoleLabel();
			this.resultPassed = new ElveZa.ConsoleLabel();
			this.consoleLabel12 = new ElveZa.ConsoleLabel();
			this.resultValue = new ElveZa.ConsoleLabel();
			this.printButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.functionState = new ElveZa.ConsoleLabel();
			this.errorMessage = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeLabel)).BeginInit();
			this.resultsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultPassed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// resultsButton
			// 
			resources.ApplyResources(this.resultsButton, "resultsButton");
			this.resultsButton.Name = "resultsButton";
			// 
			// runtimeCounter
			// 
			this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.GreenItalicized;
			this.runtimeCounter.CounterHeight = 20;
			this.runtimeCounter.CounterY = 1;
			this.runtimeCounter.DecimalPlaces = 1;
			this.runtimeCounter.EnableThumbDragging = true;
			this.runtimeCounter.EnableWarningPoint = false;
			this.runtimeCounter.Exclusive = false;
			resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
			this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
			this.runtimeCounter.Maximum = 100;
			this.runtimeCounter.Minimum = 0;
			this.runtimeCounter.Name = "runtimeCounter";
			this.runtimeCounter.Offline = false;
			this.runtimeCounter.SetPoint = 100;
			this.runtimeCounter.ShowExtents = true;
			this.runtimeCounter.ShowMaximum = true;
			this.runtimeCounter.ShowSetPointLine = true;
			this.runtimeCounter.ShowTickMarks = false;
			this.runtimeCounter.ShowWarningPointLine = false;
			this.runtimeCounter.Text = null;
			this.runtimeCounter.Unbounded = true;
			this.runtimeCounter.Value = 0;
			this.runtimeCounter.WarningPoint = 90;
			// 
			// runtimeLabel
			// 
			this.runtimeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.runtimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
			this.runtimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.GrayBoldItalicized;
			this.runtimeLabel.DecimalPlaces = -1;
			this.runtimeLabel.Exclusive = false;
			resources.ApplyResources(this.runtimeLabel, "runtimeLabel");
			this.runtimeLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.runtimeLabel.Name = "runtimeLabel";
			this.runtimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed_point;
			this.runtimeLabel.Offline = false;
			this.runtimeLabel.WordWrap = false;
			// 
			// resultsPanel
			// 
			this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resultsPanel.Controls.Add(this.consoleLabel9);
			this.resultsPanel.Controls.Add(this.consoleLabel10);
			this.resultsPanel.Controls.Add(this.resultPassed);
			this.resultsPanel.Controls.Add(this.consoleLabel12);
			this.resultsPanel.Controls.Add(this.resultValue);
			this.resultsPanel.Controls.Add(this.printButton);
			resources.ApplyResources(this.resultsPanel, "resultsPanel");
			this.resultsPanel.ForeColor = System.Drawing.Color.Red;
			this.resultsPanel.Name = "resultsPanel";
			// 
			// consoleLabel9
			// 
			this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.GrayItalicized;
			this.consoleLabel9.DecimalPlaces = -1;
			this.consoleLabel9.Exclusive = false;
			resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
			this.consoleLabel9.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel9.Name = "consoleLabel9";
			this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed_point;
			this.consoleLabel9.Offline = false;
			this.consoleLabel9.WordWrap = false;
			// 
			// consoleLabel10
			// 
			this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.GrayBoldItalicized;
			this.consoleLabel10.DecimalPlaces = -1;
			this.consoleLabel10.Exclusive = false;
			resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
			this.consoleLabel10.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel10.Name = "consoleLabel10";
			this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed_point;
			this.consoleLabel10.Offline = false;
			this.consoleLabel10.WordWrap = false;
			// 
			// resultPassed
			// 
			this.resultPassed.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resultPassed.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.resultPassed.ConsoleFontStyle = ElveZa.FontStyleType.NavyBold;
			this.resultPassed.DecimalPlaces = -1;
			this.resultPassed.Exclusive = false;
			resources.ApplyResources(this.resultPassed, "resultPassed");
			this.resultPassed.ForeColor = System.Drawing.Color.Navy;
			this.resultPassed.Name = "resultPassed";
			this.resultPassed.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed_point;
			this.resultPassed.Offline = false;
			this.resultPassed.WordWrap = false;
			// 
			// consoleLabel12
			// 
			this.consoleLabel12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel12.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.consoleLabel12.ConsoleFontStyle = ElveZa.FontStyleType.GrayBoldItalicized;
			this.consoleLabel12.DecimalPlaces = -1;
			this.consoleLabel12.Exclusive = false;
			resources.ApplyResources(this.consoleLabel12, "consoleLabel12");
			this.consoleLabel12.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel12.Name = "consoleLabel12";
			this.consoleLabel12.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed_point;
			this.consoleLabel12.Offline = false;
			this.consoleLabel12.WordWrap = false;
			// 
			// resultValue
			// 
			this.resultValue.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resultValue.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.resultValue.ConsoleFontStyle = ElveZa.FontStyleType.NavyBold;
			this.resultValue.DecimalPlaces = -1;
			this.resultValue.Exclusive = false;
			resources.ApplyResources(this.resultValue, "resultValue");
			this.resultValue.ForeColor = System.Drawing.Color.Navy;
			this.resultValue.Name = "resultValue";
			this.resultValue.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed_point;
			this.resultValue.Offline = false;
			this.resultValue.WordWrap = false;
			// 
			// printButton
			// 
			resources.ApplyResources(this.printButton, "printButton");
			this.printButton.Name = "printButton";
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			// 
			// functionState
			// 
			this.functionState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
			this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.NavyBold120;
			this.functionState.DecimalPlaces = -1;
			this.functionState.Exclusive = false;
			resources.ApplyResources(this.functionState, "functionState");
			this.functionState.ForeColor = System.Drawing.Color.Navy;
			this.functionState.Name = "functionState";
			this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed_point;
			this.functionState.Offline = false;
			this.functionState.WordWrap = false;
			// 
			// errorMessage
			// 
			this.errorMessage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.errorMessage.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
			this.errorMessage.ConsoleFontStyle = ElveZa.FontStyleType.RedBIBold;
			this.errorMessage.DecimalPlaces = -1;
			this.errorMessage.Exclusive = false;
			resources.ApplyResources(this.errorMessage, "errorMessage");
			this.errorMessage.ForeColor = System.Drawing.Color.Red;
			this.errorMessage.Name = "errorMessage";
			this.errorMessage.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed_point;
			this.errorMessage.Offline = false;
			this.errorMessage.WordWrap = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.errorMessage);
			this.Controls.Add(this.functionState);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.resultsPanel);
			this.Controls.Add(this.resultsButton);
			this.Controls.Add(this.runtimeCounter);
			this.Controls.Add(this.runtimeLabel);
			this.Name = "ELSDNormalizeLampForm";
			this.Deactivate += new System.EventHandler(this.ELSDNormalizeLampForm_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDNormalizeLampForm_Activated);
			this.Load += new System.EventHandler(this.ELSDNormalizeLampForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runtimeLabel)).EndInit();
			this.resultsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultPassed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void printButton_Click(object sender, System.EventArgs e)
		{
			string strTestName		= Resources.GetString("ELSDDetectorNormalizeLamp_TestName");
			string strReportInText	= XmlToText(xmlResult);

			Print(strTestName, strReportInText);
		}

		private void ELSDNormalizeLampForm_Activated(object sender, System.EventArgs e)
		{
			// The current help ID is saved first so it is not lost when this dialog sets its own.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(identityInfo, this, "Calibrate_PMT_and_Lamp");
		}

		private void ELSDNormalizeLampForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		private void ELSDNormalizeLampForm_Load(object sender, System.EventArgs e)
		{
		
		}

	}
}
