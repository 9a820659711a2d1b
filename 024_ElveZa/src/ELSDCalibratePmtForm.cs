/*
 * Shows the outcome of a PMT calibration run on a remote ELSD device by filling in the hooks of
 * DiagDialogBaseClass. Status XML from the remote is wrapped in a queue, and its State and
 * LedAlarm elements drive the red error line. The results XML is read into labels and kept in
 * xmlResult, which the print button turns back into formatted text through XmlToText. Activating
 * and deactivating the window swaps the F1 help topic in and out.
 */
using System;
using System.Collections;
using System.Collections.Generic; 
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Talrelor.Controls;
using ElveZa.Remote;

namespace ElveZa
{
    public class ELSDCalibratePmtForm : DiagDialogBaseClass
    {
        /// <summary>
        /// Outer XML of the last results root, written by DisplayResults and read again when
        /// printing.
        /// </summary>
        private string xmlResult;
        private Panel resultsPanel;
        private ConsoleLabel consoleLabel9;
        private ConsoleLabel consoleLabel10;
        private Button printButton;
        private Button closeButton;
        private Button resultsButton;
        private CounterControl runtimeCounter;
        private ConsoleLabel resultPassed;
        private ConsoleLabel functionState;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel consoleLabel5;
        private ConsoleLabel consoleLabel7;
        private ConsoleLabel consoleLabel11;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel alpha;
        private ConsoleLabel consoleLabel6;
        private ConsoleLabel beta;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel gamma;
        private ConsoleLabel consoleLabel12;
        private ConsoleLabel theta;
        private ConsoleLabel consoleLabel13;
        private ConsoleLabel phi;
        private ConsoleLabel consoleLabel14;
        private ConsoleLabel outputCorrelationCoefficient;
        private ConsoleLabel consoleLabel15;
        private ConsoleLabel inputCorrelationCoefficient;
        private ConsoleLabel runtimeLabel;

        /// <summary>
        /// Resolved once, when the type is first used; the same strings appear on screen and in
        /// printed text.
        /// </summary>
        private static string YES = Resources.GetString("Yes");
        private static string NO = Resources.GetString("No");
        private static string PMTCALIBRATION = Resources.GetString("ELSDPmtCalibration");

        /// <summary>
        /// The help file and keyword that were active before this dialog took focus, so Deactivate
        /// can restore them.
        /// </summary>
        private string filename;
        private string keyword;
        private IRemoteELSD iRemoteELSD = null;
        private ConsoleLabel errorMessage;
        private System.ComponentModel.Container components = null;
        private IdentityInfo identityInfo = Identity.Info();

        /// <summary>
        /// Builds only the layout: no remote is stored and no base-class properties are wired, and
        /// any exception is logged instead of rethrown.
        /// </summary>
        public ELSDCalibratePmtForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        public ELSDCalibratePmtForm(IRemoteELSD iRemote)
        {
            try
            {
                // The remote is kept before the layout is built: the base class's status thread
                // polls GetStatusAndData as soon as the dialog has a handle.
                iRemoteELSD = iRemote;
                InitializeComponent();
                // Hands the designer's controls to the base class, which then manages state text,
                // runtime, closing and the results panel through these properties.
                FunctionStateLabel = functionState;
                RuntimeCounter = runtimeCounter;
                CloseButton = closeButton;
                BottomControl = resultsPanel;
                ResultsButton = resultsButton;
                FunctionName = PMTCALIBRATION;
                FunctionNameToLog = PMTCALIBRATION;
                // Window height with the results hidden, captured from the initial layout, e.g.
                // caption 23 plus client 200 gives 223.
                heightHideResults = SystemInformation.CaptionHeight + ClientSize.Height;

            }
            catch (Exception)
            {
            }
        }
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

        /// <summary>
        /// Returns a queue holding a single item, the remote's current status XML string.
        /// </summary>
        protected override Queue GetStatusAndData()
        {
            Queue results = new Queue();
            results.Enqueue(iRemoteELSD.ELSDStatusXml);
            return results;
        }

        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            // The remote returns the results as an XML string, and the flag always marks them as
            // XML.
            iRemoteELSD.GetPmtCalibrationResults(out resultsXml);
            xmlResults = true;
        }

        protected override void DisplayResults(XmlNode resultsRoot)
        {
            xmlResult = resultsRoot.OuterXml;
            // Exact, case-sensitive match: "True" or "1" would show No; a missing element makes
            // the indexer return null and InnerText throw.
            if (resultsRoot["Result"].InnerText == "true")
                resultPassed.Text = YES;
            else
                resultPassed.Text = NO;
            alpha.Text = resultsRoot["Alpha"].InnerText;
            beta.Text = resultsRoot["Beta"].InnerText;
            gamma.Text = resultsRoot["Gamma"].InnerText;
            theta.Text = resultsRoot["Theta"].InnerText;
            phi.Text = resultsRoot["Phi"].InnerText;
            outputCorrelationCoefficient.Text = resultsRoot["OutputCorrelationCoefficient"].InnerText;
            inputCorrelationCoefficient.Text = resultsRoot["InputCorrelationCoefficient"].InnerText;          
            printButton.Enabled = true;
            bShowResults = true;
            // After the results are filled in, the outer height becomes client height plus
            // caption, the flag marks results as shown, and the toggle button offers to hide them.
            int newHeight = ClientSize.Height + SystemInformation.CaptionHeight;
            Height = newHeight;
            resultsButton.Text = Resources.GetString("Diagnostic_HideResults");
        }

        protected override void AdditionalStatusUpdateRunningOrNot(XmlNode asRoot)
        {

            string stateText = asRoot["State"].InnerText;
            // The status State text is compared with the localized error string, so it must match
            // that resource text exactly.
            if (stateText == Resources.GetString("State_Error"))
            {
                XmlNode errorNode = asRoot["LedAlarm"];
                // An empty alarm type falls back to the generic ELSD error text.
                if (errorNode["Type"].InnerText != "")
                    errorMessage.TruncatedText = errorNode["Type"].InnerText;
                else
                    errorMessage.TruncatedText = Resources.GetString("Error_ELSDError");
            }
            else
            {
                // Any state other than error clears an earlier message.
                errorMessage.TruncatedText = string.Empty;
            }         
        }

        protected override void InstrumentAbort()
        {
            // Aborting the run resets the ELSD on the remote side.
            iRemoteELSD.ResetELSD();
        }

        /// <summary>
        /// Each resource string is a format with one placeholder, filled with Yes/No or the element
        /// text in a fixed order; if the XML fails to parse, an element is missing or a format is
        /// bad, the exception is logged and the input is returned unchanged.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                XmlDocument resultsDoc = new XmlDocument();
                resultsDoc.LoadXml(xmlIn);
                XmlNode transformRoot = resultsDoc.DocumentElement;

                StringBuilder text = new StringBuilder();
                text.Append(Resources.GetString("ELSDDetectorCalibratePmt_ResultsTitle"));

                if (transformRoot["Result"].InnerText == "true")
                    text.AppendFormat(Resources.GetString("ELSDDetectorCalibratePmt_ResultsResult"), YES);
                else
                    text.AppendFormat(Resources.GetString("ELSDDetectorCalibratePmt_ResultsResult"), NO);

                text.AppendFormat(Resources.GetString("ELSDDetectorCalibratePmt_ResultsAlpha"), transformRoot["Alpha"].InnerText);
                text.AppendFormat(Resources.GetString("ELSDDetectorCalibratePmt_ResultsBeta"), transformRoot["Beta"].InnerText);
                text.AppendFormat(Resources.GetString("ELSDDetectorCalibratePmt_ResultsGamma"), transformRoot["Gamma"].InnerText);
                text.AppendFormat(Resources.GetString("ELSDDetectorCalibratePmt_ResultsTheta"), transformRoot["Theta"].InnerText);
                text.AppendFormat(Resources.GetString("ELSDDetectorCalibratePmt_ResultsPhi"), transformRoot["Phi"].InnerText);
                text.AppendFormat(Resources.GetString("ELSDDetectorCalibratePmt_ResultsOutputCorrelationCoefficient"), transformRoot["OutputCorrelationCoefficient"].InnerText);
                text.AppendFormat(Resources.GetString("ELSDDetectorCalibratePmt_ResultsInputCorrelationCoefficient"), transformRoot["InputCorrelationCoefficient"].InnerText);
                return text.ToString();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
            return xmlIn;
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout: the results panel holds the value labels and the print button; only
        /// the print Click and the form's Activated and Deactivate events get handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ELSDCalibratePmtForm));
            this.resultsButton = new System.Windows.Forms.Button();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.runtimeLabel = new ConsoleLabel();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.consoleLabel15 = new ConsoleLabel();
            this.inputCorrelationCoefficient = new ConsoleLabel();
            this.consoleLabel14 = new ConsoleLabel();
            this.outputCorrelationCoefficient = new ConsoleLabel();
            this.consoleLabel13 = new ConsoleLabel();
            this.phi = new ConsoleLabel();
            this.consoleLabel12 = new ConsoleLabel();
            this.theta = new ConsoleLabel();
            this.consoleLabel8 = new ConsoleLabel();
            this.gamma = new ConsoleLabel();
            this.consoleLabel6 = new ConsoleLabel();
            this.beta = new ConsoleLabel();
            this.consoleLabel2 = new ConsoleLabel();
            this.alpha = new ConsoleLabel();
            this.consoleLabel11 = new ConsoleLabel();
            this.consoleLabel7 = new ConsoleLabel();
            this.consoleLabel5 = new ConsoleLabel();
            this.consoleLabel4 = new ConsoleLabel();
            this.consoleLabel3 = new ConsoleLabel();
            this.consoleLabel1 = new ConsoleLabel();
            this.consoleLabel9 = new ConsoleLabel();
            this.consoleLabel10 = new ConsoleLabel();
            this.resultPassed = new ConsoleLabel();
            this.printButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.functionState = new ConsoleLabel();
            this.errorMessage = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeLabel)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputCorrelationCoefficient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputCorrelationCoefficient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gamma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultPassed)).BeginInit();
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
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.GSB18;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.Maximum = 100D;
            this.runtimeCounter.Minimum = 0D;
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.SetPoint = 100D;
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.Text = null;
            this.runtimeCounter.Unbounded = true;
            this.runtimeCounter.Value = 0D;
            this.runtimeCounter.WarningPoint = 90D;
            // 
            // runtimeLabel
            // 
            this.runtimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.runtimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.runtimeLabel.DecimalPlaces = -1;
            this.runtimeLabel.Exclusive = false;
            resources.ApplyResources(this.runtimeLabel, "runtimeLabel");
            this.runtimeLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.runtimeLabel.Name = "runtimeLabel";
            this.runtimeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.runtimeLabel.Offline = false;
            this.runtimeLabel.WordWrap = false;
            // 
            // resultsPanel
            // 
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.consoleLabel15);
            this.resultsPanel.Controls.Add(this.inputCorrelationCoefficient);
            this.resultsPanel.Controls.Add(this.consoleLabel14);
            this.resultsPanel.Controls.Add(this.outputCorrelationCoefficient);
            this.resultsPanel.Controls.Add(this.consoleLabel13);
            this.resultsPanel.Controls.Add(this.phi);
            this.resultsPanel.Controls.Add(this.consoleLabel12);
            this.resultsPanel.Controls.Add(this.theta);
            this.resultsPanel.Controls.Add(this.consoleLabel8);
            this.resultsPanel.Controls.Add(this.gamma);
            this.resultsPanel.Controls.Add(this.consoleLabel6);
            this.resultsPanel.Controls.Add(this.beta);
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.alpha);
            this.resultsPanel.Controls.Add(this.consoleLabel11);
            this.resultsPanel.Controls.Add(this.consoleLabel7);
            this.resultsPanel.Controls.Add(this.consoleLabel5);
            this.resultsPanel.Controls.Add(this.consoleLabel4);
            this.resultsPanel.Controls.Add(this.consoleLabel3);
            this.resultsPanel.Controls.Add(this.consoleLabel1);
            this.resultsPanel.Controls.Add(this.consoleLabel9);
            this.resultsPanel.Controls.Add(this.consoleLabel10);
            this.resultsPanel.Controls.Add(this.resultPassed);
            this.resultsPanel.Controls.Add(this.printButton);
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            this.resultsPanel.Name = "resultsPanel";
            // 
            // consoleLabel15
            // 
            this.consoleLabel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel15.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel15.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel15.DecimalPlaces = -1;
            this.consoleLabel15.Exclusive = false;
            resources.ApplyResources(this.consoleLabel15, "consoleLabel15");
            this.consoleLabel15.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel15.Name = "consoleLabel15";
            this.consoleLabel15.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel15.Offline = false;
            this.consoleLabel15.WordWrap = false;
            // 
            // inputCorrelationCoefficient
            // 
            this.inputCorrelationCoefficient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.inputCorrelationCoefficient.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.inputCorrelationCoefficient.ConsoleFontStyle = ElveZa.FontStyleType.LM;
            this.inputCorrelationCoefficient.DecimalPlaces = -1;
            this.inputCorrelationCoefficient.Exclusive = false;
            resources.ApplyResources(this.inputCorrelationCoefficient, "inputCorrelationCoefficient");
            this.inputCorrelationCoefficient.ForeColor = System.Drawing.Color.Navy;
            this.inputCorrelationCoefficient.Name = "inputCorrelationCoefficient";
            this.inputCorrelationCoefficient.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.inputCorrelationCoefficient.Offline = false;
            this.inputCorrelationCoefficient.WordWrap = false;
            // 
            // consoleLabel14
            // 
            this.consoleLabel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel14.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel14.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel14.DecimalPlaces = -1;
            this.consoleLabel14.Exclusive = false;
            resources.ApplyResources(this.consoleLabel14, "consoleLabel14");
            this.consoleLabel14.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel14.Name = "consoleLabel14";
            this.consoleLabel14.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel14.Offline = false;
            this.consoleLabel14.WordWrap = false;
            // 
            // outputCorrelationCoefficient
            // 
            this.outputCorrelationCoefficient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.outputCorrelationCoefficient.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.outputCorrelationCoefficient.ConsoleFontStyle = ElveZa.FontStyleType.LM;
            this.outputCorrelationCoefficient.DecimalPlaces = -1;
            this.outputCorrelationCoefficient.Exclusive = false;
            resources.ApplyResources(this.outputCorrelationCoefficient, "outputCorrelationCoefficient");
            this.outputCorrelationCoefficient.ForeColor = System.Drawing.Color.Navy;
            this.outputCorrelationCoefficient.Name = "outputCorrelationCoefficient";
            this.outputCorrelationCoefficient.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.outputCorrelationCoefficient.Offline = false;
            this.outputCorrelationCoefficient.WordWrap = false;
            // 
            // consoleLabel13
            // 
            this.consoleLabel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel13.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel13.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel13.DecimalPlaces = -1;
            this.consoleLabel13.Exclusive = false;
            resources.ApplyResources(this.consoleLabel13, "consoleLabel13");
            this.consoleLabel13.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel13.Name = "consoleLabel13";
            this.consoleLabel13.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel13.Offline = false;
            this.consoleLabel13.WordWrap = false;
            // 
            // phi
            // 
            this.phi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.phi.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.phi.ConsoleFontStyle = ElveZa.FontStyleType.LM;
            this.phi.DecimalPlaces = -1;
            this.phi.Exclusive = false;
            resources.ApplyResources(this.phi, "phi");
            this.phi.ForeColor = System.Drawing.Color.Navy;
            this.phi.Name = "phi";
            this.phi.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.phi.Offline = false;
            this.phi.WordWrap = false;
            // 
            // consoleLabel12
            // 
            this.consoleLabel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel12.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel12.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel12.DecimalPlaces = -1;
            this.consoleLabel12.Exclusive = false;
            resources.ApplyResources(this.consoleLabel12, "consoleLabel12");
            this.consoleLabel12.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel12.Name = "consoleLabel12";
            this.consoleLabel12.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel12.Offline = false;
            this.consoleLabel12.WordWrap = false;
            // 
            // theta
            // 
            this.theta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.theta.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.theta.ConsoleFontStyle = ElveZa.FontStyleType.LM;
            this.theta.DecimalPlaces = -1;
            this.theta.Exclusive = false;
            resources.ApplyResources(this.theta, "theta");
            this.theta.ForeColor = System.Drawing.Color.Navy;
            this.theta.Name = "theta";
            this.theta.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.theta.Offline = false;
            this.theta.WordWrap = false;
            // 
            // consoleLabel8
            // 
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Exclusive = false;
            resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
            this.consoleLabel8.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.WordWrap = false;
            // 
            // gamma
            // 
            this.gamma.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.gamma.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.gamma.ConsoleFontStyle = ElveZa.FontStyleType.LM;
            this.gamma.DecimalPlaces = -1;
            this.gamma.Exclusive = false;
            resources.ApplyResources(this.gamma, "gamma");
            this.gamma.ForeColor = System.Drawing.Color.Navy;
            this.gamma.Name = "gamma";
            this.gamma.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.gamma.Offline = false;
            this.gamma.WordWrap = false;
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
            this.consoleLabel6.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.WordWrap = false;
            // 
            // beta
            // 
            this.beta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.beta.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.beta.ConsoleFontStyle = ElveZa.FontStyleType.LM;
            this.beta.DecimalPlaces = -1;
            this.beta.Exclusive = false;
            resources.ApplyResources(this.beta, "beta");
            this.beta.ForeColor = System.Drawing.Color.Navy;
            this.beta.Name = "beta";
            this.beta.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.beta.Offline = false;
            this.beta.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // alpha
            // 
            this.alpha.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.alpha.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.alpha.ConsoleFontStyle = ElveZa.FontStyleType.LM;
            this.alpha.DecimalPlaces = -1;
            this.alpha.Exclusive = false;
            resources.ApplyResources(this.alpha, "alpha");
            this.alpha.ForeColor = System.Drawing.Color.Navy;
            this.alpha.Name = "alpha";
            this.alpha.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.alpha.Offline = false;
            this.alpha.WordWrap = false;
            // 
            // consoleLabel11
            // 
            resources.ApplyResources(this.consoleLabel11, "consoleLabel11");
            this.consoleLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel11.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel11.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel11.DecimalPlaces = -1;
            this.consoleLabel11.Exclusive = false;
            this.consoleLabel11.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel11.Name = "consoleLabel11";
            this.consoleLabel11.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel11.Offline = false;
            this.consoleLabel11.WordWrap = false;
            // 
            // consoleLabel7
            // 
            resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            this.consoleLabel7.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.WordWrap = false;
            // 
            // consoleLabel5
            // 
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            this.consoleLabel5.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel4
            // 
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            this.consoleLabel4.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel3
            // 
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel1
            // 
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // consoleLabel9
            // 
            this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.LB18;
            this.consoleLabel9.DecimalPlaces = -1;
            this.consoleLabel9.Exclusive = false;
            resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
            this.consoleLabel9.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel9.Name = "consoleLabel9";
            this.consoleLabel9.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel9.Offline = false;
            this.consoleLabel9.WordWrap = false;
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.GB18;
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Exclusive = false;
            resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
            this.consoleLabel10.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.WordWrap = false;
            // 
            // resultPassed
            // 
            this.resultPassed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultPassed.ConsoleBackStyle = ElveZa.BackgroundStyleType.Reverse;
            this.resultPassed.ConsoleFontStyle = ElveZa.FontStyleType.LM;
            this.resultPassed.DecimalPlaces = -1;
            this.resultPassed.Exclusive = false;
            resources.ApplyResources(this.resultPassed, "resultPassed");
            this.resultPassed.ForeColor = System.Drawing.Color.Navy;
            this.resultPassed.Name = "resultPassed";
            this.resultPassed.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.resultPassed.Offline = false;
            this.resultPassed.WordWrap = false;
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
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.GSB16;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.functionState.Offline = false;
            this.functionState.WordWrap = false;
            // 
            // errorMessage
            // 
            this.errorMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.errorMessage.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.errorMessage.ConsoleFontStyle = ElveZa.FontStyleType.GBU16;
            this.errorMessage.DecimalPlaces = -1;
            this.errorMessage.Exclusive = false;
            resources.ApplyResources(this.errorMessage, "errorMessage");
            this.errorMessage.ForeColor = System.Drawing.Color.Red;
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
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
            this.Name = "ELSDCalibratePmtForm";
            this.Deactivate += new System.EventHandler(this.ELSDCalibratePmtForm_Deactivate);
            this.Activated += new System.EventHandler(this.ELSDCalibratePmtForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeLabel)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputCorrelationCoefficient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputCorrelationCoefficient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gamma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultPassed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion

        private void printButton_Click(object sender, EventArgs e)
        {
            String name = Resources.GetString("ELSDDetectorCalibratePmt_TestName");
            // Text is rebuilt from the stored XML; if conversion fails, the raw XML string is what
            // gets printed.
            String text = XmlToText(xmlResult);
            Print(name, text);
        }

        private void ELSDCalibratePmtForm_Activated(object sender, EventArgs e)
        {
            // Saves whatever help topic is current before replacing it with this dialog's own.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(identityInfo, this, "Calibrate_PMT_and_Lamp");
        }

        private void ELSDCalibratePmtForm_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

    }

}
