/*
 * Runs a wavelength calibration on a PDA through the diagnostic dialog base class, whose
 * overridden hooks start the run, poll status, fetch the results XML and display them. Start asks
 * the remote PDA to calibrate and disables printing. GetStatusAndData supplies the PDA's status
 * XML, and GetResults returns the calibration results as XML. DisplayResults keeps that XML in
 * xmlResult, shows the calibration error and re-enables printing. Printing turns the stored XML
 * into text through XmlToText. The dialog's help ID is swapped in on activation and the previous
 * one restored on deactivation.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using ElveZa.Remote;


namespace ElveZa
{
    /// <summary>
    /// Dialog that runs a wavelength calibration on the PDA detector.
    /// </summary>
	[ComVisible(false)]
	public class PDACalibrateWavelength : DiagDialogBaseClass
    {
        /// <summary>
        /// Both strings are loaded once per type. CALIBRATING becomes FunctionName, and
        /// CALIBRATEWAVELENGTH is both the logged name and the printed title.
        /// </summary>
        private static string CALIBRATING = Resources.GetString("PDACalibrateWavelength_Calibrating");
        private static string CALIBRATEWAVELENGTH = Resources.GetString("PDACalibrateWavelength_CalibrateWavelength");

        private ConsoleButton startStopButton;
        private ConsoleButton closeButton;
        private ConsoleLabel functionState;
        private Talrelor.Controls.CounterControl runtimeCounter;
        private System.Windows.Forms.Panel resultsPanel;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel calErrorNm;
        private ConsoleLabel consoleLabel5;
        private ConsoleLabel consoleLabel1;
        private ConsoleButton printButton;
        /// <summary>
        /// Last results XML, written by DisplayResults and read by the print click.
        /// </summary>
        private string xmlResult;
        private ConsoleButton resultsButton;

        /// <summary>
        /// The help context that was active before this dialog, saved on Activated and put back on
        /// Deactivate.
        /// </summary>
        string filename;
        string parentHelpID;

        private ConsoleButton helpButton;

        /// <summary>
        /// Stays null when the parameterless constructor is used, so every calibration hook would
        /// then throw.
        /// </summary>
        private IRemotePDA iRemotePDA = null;
        IdentityInfo identityInfo = Identity.Info();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public PDACalibrateWavelength()
        {
            // Only builds the controls; a failure is logged and the dialog is left as built.
            try
            {
                //
                // Required for Win Form Designer support
                //
                InitializeComponent();
            }
            catch (Exception oEx)
            {
                TraceLog.WriteException(oEx);
            }

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PDACalibrateWavelength(IRemotePDA iRemote) : base(false)
        {
            // Any exception in this block is swallowed without logging, so the settings after the
            // failing line are skipped.
            try
            {
                //
                // Required for Win Form Designer support
                //
                InitializeComponent();
                iRemotePDA = iRemote;
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Workspace);
                ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.WorkspaceVisual);

                // These settings must be done prior to calling DiagDialogBaseClass.Start()
                StartStopButton = startStopButton;
                CloseButton = closeButton;
                FunctionStateLabel = functionState;
                RuntimeCounter = runtimeCounter;
                BottomControl = resultsPanel;
                ResultsButton = resultsButton;

                // The identifier comes from the name-keyed PDAGlobals lookup, not from the remote
                // object itself.
                InstrIdentifier = PDAGlobals.Compat(iRemotePDA.Name).PDAName;
                base.FunctionName = CALIBRATING;
                base.FunctionNameToLog = CALIBRATEWAVELENGTH;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDACalibrateWavelength));
            this.startStopButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.functionState = new ElveZa.ConsoleLabel();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.resultsPanel = new System.Windows.Forms.Panel();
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
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.TextBlock_Large;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.functionState.Offline = false;
            this.functionState.WordWrap = false;
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.TextBlock_Tiny;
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
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Controls.Add(this.consoleLabel4);
            this.resultsPanel.Controls.Add(this.calErrorNm);
            this.resultsPanel.Controls.Add(this.consoleLabel5);
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            this.resultsPanel.Name = "resultsPanel";
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.WorkspaceVisual;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.TextBlock_Small;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.WorkspaceVisual;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.TextBlock;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // calErrorNm
            // 
            this.calErrorNm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.calErrorNm.ConsoleBackStyle = ElveZa.BackgroundStyleType.WorkspaceVisual;
            this.calErrorNm.ConsoleFontStyle = ElveZa.FontStyleType.FormLabel;
            this.calErrorNm.DecimalPlaces = -1;
            this.calErrorNm.Exclusive = false;
            resources.ApplyResources(this.calErrorNm, "calErrorNm");
            this.calErrorNm.ForeColor = System.Drawing.Color.Navy;
            this.calErrorNm.Name = "calErrorNm";
            this.calErrorNm.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.calErrorNm.Offline = false;
            this.calErrorNm.WordWrap = false;
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.WorkspaceVisual;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.TextBlock_Medium;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.TextBlock;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // PDACalibrateWavelength
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.startStopButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.functionState);
            this.Name = "PDACalibrateWavelength";
            this.Activated += new System.EventHandler(this.PDACalWavelength_Activated);
            this.Deactivate += new System.EventHandler(this.PDACalWavelength_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            this.resultsPanel.ResumeLayout(false);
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

        #region Abstract Functions

        protected override bool Start()
        {
            // Stops printing stale results while a run is in progress; DisplayResults turns it
            // back on.
            printButton.Enabled = false;
            return iRemotePDA.PerformCalibration();
        }

        protected override void ClearResults()
        {
            // Clears only the label; xmlResult keeps the previous run until DisplayResults
            // replaces it.
            calErrorNm.Text = "";
        }

        protected override Queue GetStatusAndData()
        {
            // The queue always holds exactly one item, the current status XML.
            Queue q = new Queue();
            q.Enqueue(PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml);
            return q;
        }

        protected override void InstrumentAbort()
        {
            // An abort is carried out by resetting the PDA rather than by a calibration-specific
            // stop.
            iRemotePDA.ResetPDA();
        }

        protected override void DisplayResults(XmlNode resultsRoot)
        {
            xmlResult = resultsRoot.OuterXml;
            // The element indexer gives null when CalErrorNm is absent, which throws here, before
            // printing is re-enabled.
            calErrorNm.Text = resultsRoot["CalErrorNm"].InnerText;
            printButton.Enabled = true;
        }

        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            iRemotePDA.GetCalibrationResults(out resultsXml);
            // Marks the results string as XML for the base class.
            xmlResults = true;
        }

        private void printButton_Click(object sender, System.EventArgs e)
        {
            string textResult = XmlToText(xmlResult);
            Print(textResult);
        }

        /// <summary>
        /// Builds a title line and a deviation line from CalErrorNm. If loading or lookup fails, it
        /// logs the error and returns the input unchanged.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                // Load the string as Xml
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlIn);
                XmlNode root = xmlDoc.DocumentElement;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendFormat(Resources.GetString("PDA_Title"), CALIBRATEWAVELENGTH);
                sb.AppendFormat(Resources.GetString("PDACalibrateWavelength_Deviation"), root["CalErrorNm"].InnerText);
                return sb.ToString();
            }
            catch (Exception oEx)
            {
                TraceLog.WriteException(oEx);
            }
            return xmlIn;
        }

        protected override void OnDiagResultsAvailable()
        {
            // If the results are not already showing, this behaves as a click on the results
            // button so they appear on their own.
            if (!bShowResults)
                base.resultsButton_Click(this, new EventArgs());
        }

        private void PDACalWavelength_Activated(object sender, System.EventArgs e)
        {
            // Saves the current help context before replacing it with this dialog's help ID.
            F1HelpFilter.GetHelpID(ref filename, ref parentHelpID);
            F1HelpFilter.SetHelpID(identityInfo, this, "HelpID_CalibrateWavelengthDialog");
        }

        private void helpButton_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        private void PDACalWavelength_Deactivate(object sender, System.EventArgs e)
        {
            // Restores the help context saved in the Activated handler.
            F1HelpFilter.SetPreviousHelpID(filename, parentHelpID);
        }
        #endregion
    }
}
