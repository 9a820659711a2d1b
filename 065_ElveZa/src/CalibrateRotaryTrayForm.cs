/*
 * Runs a three-stage rotary-tray calibration dialog on top of a diagnostic dialog base class, and
 * talks to the instrument through a remote autosampler interface. Its protected overrides serve
 * the base dialog. GetStatusAndData supplies status XML, and AdditionalStatusUpdateRunningOrNot
 * maps the current stage onto the step label, instructions and start button text. Start sends each
 * stage's command, and GetResults and DisplayResults fetch and show the tray offset. The stage
 * field records the last stage shown, so texts are rewritten only when it changes, and resultsXml
 * keeps the last results for printing. Help context is saved on activation and restored on
 * deactivation.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using Microsoft.Samples;

using ElveZa;

namespace ElveZa
{
    /// <summary>
    /// Summary description for CalibrateRotaryTrayForm.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CalibrateRotaryTrayForm : ElveZa.DiagDialogBaseClass
    {
        /// <summary>
        /// Disposed in Dispose when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Remote autosampler interface; stays null when the parameterless constructor is used,
        /// which is why most overrides test it before calling.
        /// </summary>
        ElveZa.Remote.IRemoteSM iRemoterFTN = null;

        IdentityInfo identityInfo = Identity.Info();


        /// <summary>
        /// Help context saved by the Activated handler and handed back by the Deactivate handler,
        /// so the previous help topic is restored when focus leaves.
        /// </summary>
        String filename, keyword, chmfilename;

        /// <summary>
        /// Values 1 to 3 match the stage numbers passed to Start and shown as "Step n of 3".
        /// </summary>
        private enum Stages { RemovePlate = 1, InsertPin, RemovePin };
        /// <summary>
        /// Starts at RemovePlate, so a first status update reporting stage 1 skips the stage-change
        /// branch and keeps the designer texts for the labels.
        /// </summary>
        private Stages stage = Stages.RemovePlate;

        private LocalizationFilter localizationFilter1;
        private ConsoleLabel warningLabel;
        private ConsoleLabel instructionLabel;
        private ConsoleButton startStopNextButton;
        private ConsoleButton closeButton;
        private ConsoleLabel stepLabel;
        private ConsoleButton resultsButton;
        private ConsolePanel resultsPanel;
        private ConsoleLabel resultsLabel;
        private ConsoleLabel offsetLabel;
        private ConsoleLabel offsetValueLabel;
        private ConsoleLabel offsetUnitsLabel;
        private ConsoleButton printButton;
        private ConsoleLabel stateLabel;
        /// <summary>
        /// Outer XML of the last results; null until DisplayResults runs, and read by the print
        /// handler.
        /// </summary>
        private string resultsXml = null;
        private ConsoleButton helpButton;

        

        /// <summary>
        /// Builds the controls only; no remote interface is attached, so instrument calls are
        /// skipped or fail into the log.
        /// </summary>
        public CalibrateRotaryTrayForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wires the controls into the base dialog; any exception during setup is logged rather
        /// than thrown to the caller.
        /// </summary>
        public CalibrateRotaryTrayForm(ElveZa.Remote.IRemoteSM _iRemoterFTN)
            : base(3, 2, true)
        {
           
    
            try
            {

                //
                // Required for Windows Form Designer support
                //

                InitializeComponent();

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Solid);

                // Clips the results panel to its own rectangle at its current size.
                resultsPanel.Region = new Region(new System.Drawing.Rectangle(0, 0, resultsPanel.Size.Width, resultsPanel.Size.Height));
                                
                iRemoterFTN = _iRemoterFTN;

                //
                // Base dialog properties
                //
                base.BottomControl = this.resultsPanel;
                base.CloseButton = this.closeButton;

                //
                // Specific dialog properties
                //
                base.FunctionName = Resources.GetICSEnumeration("tFunction", "Fid_CalibrateTray_1031");
                base.FunctionNameToLog = Resources.GetString("CalibrateRotaryTray");
                base.FunctionStateLabel = this.stateLabel;
                base.ResultsButton = this.resultsButton;
                base.StartStopButton = this.startStopNextButton;

                ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.Gradient);
                // A null argument or an unreachable instrument throws here, after the rest is set
                // up; the exception is logged.
                base.InstrIdentifier = iRemoterFTN.AutosamplerName;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }

        }

        /// <summary>
        /// Saves the help context in effect before switching F1 help to this dialog's topic.
        /// </summary>
        private void CalibrateRotaryTrayForm_Activated(object sender, EventArgs e)
        {
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Calibrate_Rotary");
        }

        //button click handler
        private void HelpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            try
            {
                //	convert the XML data to plain text
                Print(XmlToText(resultsXml));
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        private void CalibrateRotaryTrayForm_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        }

        /// <summary>
        /// Called with each status document; an error state locks the dialog, otherwise the display
        /// follows the stage reported by the base class.
        /// </summary>
        protected override void AdditionalStatusUpdateRunningOrNot(XmlNode statusRoot)
        {            
            try
            {
                if (statusRoot == null)
                    return;

                // Returns before the stage logic, so stage is left unchanged; in this method only
                // the stage-change branch re-enables the instruction and warning labels.
                if (statusRoot["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"))   
                {
                    this.instructionLabel.Enabled = false;
                    this.warningLabel.Enabled = false;
                    this.startStopNextButton.Enabled = false;
                    this.offsetValueLabel.Enabled = false;
                    this.printButton.Enabled = false;
                    return;
                }

                //if action-substate is not same as last time
                if ((int)stage != CurrentStage)
                {
                    stage = (Stages)CurrentStage;
                    // For stage 2 this gives the localized form of "Step 2 Of 3:".
                    stepLabel.Text = Resources.GetString("Step") + " " + ((int)stage).ToString() + " " + Resources.GetString("Of") + " " + 3.ToString() + ":";

                    switch (stage)
                    {
                        case Stages.RemovePlate:
                            instructionLabel.Text = Resources.GetString("CalibrateRotaryTrayStage1Instructions");
                            StartText = Resources.GetString("Start");
                            break;
                        case Stages.InsertPin:
                            instructionLabel.Text = Resources.GetString("CalibrateRotaryTrayStage2Instructions");
                            StartText = Resources.GetString("Next");
                            break;
                        case Stages.RemovePin:
                            instructionLabel.Text = Resources.GetString("CalibrateRotaryTrayStage3Instructions");
                            StartText = Resources.GetString("Start");
                            // In the third stage the button stays disabled; Start for that stage
                            // would only reset the instrument.
                            startStopNextButton.Enabled = false;
                            break;
                    }

                    instructionLabel.Enabled = true;
                    warningLabel.Enabled = true;
                }

                // Runs on every update, so a StartText changed elsewhere is put back to the
                // stage's label; the comparisons avoid reassigning a value that already matches.
                switch (stage)
                {
                    case Stages.RemovePlate:
                        if (StartText != Resources.GetString("Start"))
                            StartText = Resources.GetString("Start");
                        break;
                    case Stages.InsertPin:
                        if (StartText != Resources.GetString("Next"))
                            StartText = Resources.GetString("Next");
                        break;
                    case Stages.RemovePin:
                        if (StartText != Resources.GetString("Start"))
                            StartText = Resources.GetString("Start");
                        if (startStopNextButton.Enabled)
                            startStopNextButton.Enabled = false;
                        break;
                }

            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }

        }

        /// <summary>
        /// Empties the offset display and disables printing until new results arrive.
        /// </summary>
        protected override void ClearResults()
        {
            try
            {
                offsetValueLabel.Text = "";
                printButton.Enabled = false;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        protected override void OnCloseClicked()
        {
            try
            {
                // Closing in the second or third stage resets the instrument; closing in the first
                // stage sends nothing.
                if ((iRemoterFTN != null && stage == Stages.InsertPin) || stage == Stages.RemovePin)
                    iRemoterFTN.ResetInstrument();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        protected override void DisplayResults(XmlNode resultsRoot)
        {

            try
            {
                // Stored before parsing, so resultsXml is kept even if the offset cannot be read.
                resultsXml = resultsRoot.OuterXml;

                // The offset text is parsed with the current culture and shown with one decimal,
                // so 2.34 becomes 2.3; a missing RotaryTrayOffset element throws, and the
                // exception is logged, leaving the label unchanged.
                offsetValueLabel.Text = Convert.ToSingle(resultsRoot["RotaryTrayOffset"].InnerText).ToString("F1", ElveZa.AcquityResources.NumericFormat);
                printButton.Enabled = true;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Both outputs are set first, so a null remote or a failed call returns an empty string
        /// with xmlResults false.
        /// </summary>
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            resultsXml = "";
            xmlResults = false;


            try
            {
                if (iRemoterFTN != null)
                {
                    iRemoterFTN.GetCalibrateTrayResults(out resultsXml);
                    xmlResults = true;			// we've turned our data into XML

                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Returns a queue holding one status XML string, an empty queue when there is no remote
        /// interface, or null if reading the status throws.
        /// </summary>
        protected override Queue GetStatusAndData()
        {
            try
            {
                Queue statusQueue = new Queue();
                if (iRemoterFTN != null)
                    statusQueue.Enqueue(iRemoterFTN.AutosamplerStatusXml);

                return statusQueue;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
            return null;
        }

        /// <summary>
        /// Resets the instrument and re-enables the instructions that OnDiagStarted disabled.
        /// </summary>
        protected override void InstrumentAbort()
        {
            try
            {
                if (iRemoterFTN != null)
                    iRemoterFTN.ResetInstrument();

                instructionLabel.Enabled = true;
                warningLabel.Enabled = true;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Opens the results panel by simulating the results button click, but only when results
        /// are not already shown.
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            try
            {
                if (!bShowResults)
                    this.resultsButton_Click(this, new EventArgs());
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Dims the instructions while a stage runs; InstrumentAbort and a stage change re-enable
        /// them.
        /// </summary>
        protected override void OnDiagStarted()
        {
            try
            {
                instructionLabel.Enabled = false;
                warningLabel.Enabled = false;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Stages 1 and 2 pass their number to CalibrateTray, and stage 3 resets the instrument;
        /// any other number, or an exception, yields false.
        /// </summary>
        protected override bool Start(int stageNumber)
        {
            bool ret;

            try
            {
                switch ((Stages)stageNumber)
                {
                    case Stages.RemovePlate:
                    case Stages.InsertPin:
                        iRemoterFTN.CalibrateTray(stageNumber);
                        ret = true;
                        break;
                    case Stages.RemovePin:
                        iRemoterFTN.ResetInstrument();
                        ret = true;
                        break;
                    default:
                        ret = false;
                        break;
                }
                return ret;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
            return false;
        }

        /// <summary>
        /// Static, so it can format stored results without a dialog instance; on null or malformed
        /// XML, or a missing RotaryTrayOffset element, the exception is logged and an empty string
        /// is returned.
        /// </summary>
        static public String XmlToText(String xml)
        {
            //	load the XML into an XML document
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources referenced by the XML are not loaded.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xml);


                String text = "";
                // Produces two CRLF-separated lines, with the second indented three spaces, such
                // as the localized form of "Offset: 2.3 Degrees".
                text = text + Resources.GetString("InstrumentName") + ": " + Resources.GetString("CalibrateRotaryTray") + "\r\n";
                text = text + "   " + Resources.GetString("Offset") + ": " + (Convert.ToSingle(doc.DocumentElement["RotaryTrayOffset"].InnerText)).ToString("F1", ElveZa.AcquityResources.NumericFormat) + " " + Resources.GetString("Degrees");

                return text;

            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }

            return "";
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        /// 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateRotaryTrayForm));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.warningLabel = new ElveZa.ConsoleLabel();
            this.instructionLabel = new ElveZa.ConsoleLabel();
            this.startStopNextButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.stepLabel = new ElveZa.ConsoleLabel();
            this.resultsButton = new ElveZa.ConsoleButton();
            this.resultsPanel = new ElveZa.ConsolePanel();
            this.printButton = new ElveZa.ConsoleButton();
            this.offsetUnitsLabel = new ElveZa.ConsoleLabel();
            this.offsetValueLabel = new ElveZa.ConsoleLabel();
            this.offsetLabel = new ElveZa.ConsoleLabel();
            this.resultsLabel = new ElveZa.ConsoleLabel();
            this.stateLabel = new ElveZa.ConsoleLabel();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.warningLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopNextButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // warningLabel
            // 
            this.warningLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.warningLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.warningLabel.ConsoleFontStyle = ElveZa.FontStyleType.Warning;
            this.warningLabel.DecimalPlaces = -1;
            this.warningLabel.Exclusive = false;
            this.warningLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.warningLabel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.warningLabel, "warningLabel");
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ClosedFormat;
            this.warningLabel.Offline = false;
            this.warningLabel.TabIndex = 2;
            this.warningLabel.WordWrap = false;
            // 
            // instructionLabel
            // 
            this.instructionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.instructionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.instructionLabel.ConsoleFontStyle = ElveZa.FontStyleType.Headers;
            this.instructionLabel.DecimalPlaces = -1;
            this.instructionLabel.Exclusive = false;
            this.instructionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.instructionLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.instructionLabel, "instructionLabel");
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ClosedFormat;
            this.instructionLabel.Offline = false;
            this.instructionLabel.TabIndex = 1;
            this.instructionLabel.WordWrap = false;
            // 
            // startStopNextButton
            // 
            this.startStopNextButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopNextButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.startStopNextButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.startStopNextButton.Exclusive = false;
            this.startStopNextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.startStopNextButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startStopNextButton.ForeColor = System.Drawing.Color.Black;
            this.startStopNextButton.HasError = false;
            this.startStopNextButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.startStopNextButton, "startStopNextButton");
            this.startStopNextButton.Name = "startStopNextButton";
            this.startStopNextButton.Offline = false;
            this.startStopNextButton.TabIndex = 6;
            this.startStopNextButton.ToolTip = "";
            this.startStopNextButton.UseVisualStyleBackColor = false;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.TabIndex = 7;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // stepLabel
            // 
            this.stepLabel.AutoSize = true;
            this.stepLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.stepLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.stepLabel.ConsoleFontStyle = ElveZa.FontStyleType.Labels;
            this.stepLabel.DecimalPlaces = -1;
            this.stepLabel.Exclusive = false;
            this.stepLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.stepLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.stepLabel, "stepLabel");
            this.stepLabel.Name = "stepLabel";
            this.stepLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ClosedFormat;
            this.stepLabel.Offline = false;
            this.stepLabel.TabIndex = 0;
            this.stepLabel.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.resultsButton.Exclusive = false;
            this.resultsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.resultsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.TabIndex = 4;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            // 
            // resultsPanel
            // 
            this.resultsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.resultsPanel.ConsoleFontStyle = ElveZa.FontStyleType.NormalText;
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Controls.Add(this.offsetUnitsLabel);
            this.resultsPanel.Controls.Add(this.offsetValueLabel);
            this.resultsPanel.Controls.Add(this.offsetLabel);
            this.resultsPanel.Controls.Add(this.resultsLabel);
            this.resultsPanel.Exclusive = false;
            this.resultsPanel.Font = new System.Drawing.Font("Courier New", 12F);
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.Offline = false;
            this.resultsPanel.RoundedCorners = false;
            this.resultsPanel.TabIndex = 8;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.printButton.Exclusive = false;
            this.printButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.printButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.printButton.ForeColor = System.Drawing.Color.Black;
            this.printButton.HasError = false;
            this.printButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.Offline = false;
            this.printButton.TabIndex = 4;
            this.printButton.ToolTip = "";
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // offsetUnitsLabel
            // 
            this.offsetUnitsLabel.AutoSize = true;
            this.offsetUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.offsetUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.offsetUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Labels;
            this.offsetUnitsLabel.DecimalPlaces = -1;
            this.offsetUnitsLabel.Exclusive = false;
            this.offsetUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.offsetUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.offsetUnitsLabel, "offsetUnitsLabel");
            this.offsetUnitsLabel.Name = "offsetUnitsLabel";
            this.offsetUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ClosedFormat;
            this.offsetUnitsLabel.Offline = false;
            this.offsetUnitsLabel.TabIndex = 3;
            this.offsetUnitsLabel.WordWrap = false;
            // 
            // offsetValueLabel
            // 
            this.offsetValueLabel.AutoSize = true;
            this.offsetValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.offsetValueLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.offsetValueLabel.ConsoleFontStyle = ElveZa.FontStyleType.ScreenValue;
            this.offsetValueLabel.DecimalPlaces = 1;
            this.offsetValueLabel.Exclusive = false;
            this.offsetValueLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.offsetValueLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.offsetValueLabel, "offsetValueLabel");
            this.offsetValueLabel.Name = "offsetValueLabel";
            this.offsetValueLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ClosedFormat;
            this.offsetValueLabel.Offline = false;
            this.offsetValueLabel.TabIndex = 2;
            this.offsetValueLabel.WordWrap = false;
            // 
            // offsetLabel
            // 
            this.offsetLabel.AutoSize = true;
            this.offsetLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.offsetLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.offsetLabel.ConsoleFontStyle = ElveZa.FontStyleType.Labels;
            this.offsetLabel.DecimalPlaces = -1;
            this.offsetLabel.Exclusive = false;
            this.offsetLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.offsetLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.offsetLabel, "offsetLabel");
            this.offsetLabel.Name = "offsetLabel";
            this.offsetLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ClosedFormat;
            this.offsetLabel.Offline = false;
            this.offsetLabel.TabIndex = 1;
            this.offsetLabel.WordWrap = false;
            // 
            // resultsLabel
            // 
            this.resultsLabel.AutoSize = true;
            this.resultsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.resultsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Labels;
            this.resultsLabel.DecimalPlaces = -1;
            this.resultsLabel.Exclusive = false;
            this.resultsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.resultsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.resultsLabel, "resultsLabel");
            this.resultsLabel.Name = "resultsLabel";
            this.resultsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ClosedFormat;
            this.resultsLabel.Offline = false;
            this.resultsLabel.TabIndex = 0;
            this.resultsLabel.WordWrap = false;
            // 
            // stateLabel
            // 
            this.stateLabel.AutoSize = true;
            this.stateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.stateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.stateLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
            this.stateLabel.DecimalPlaces = -1;
            this.stateLabel.Exclusive = false;
            this.stateLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.stateLabel.ForeColor = System.Drawing.Color.Navy;
            this.stateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.stateLabel, "stateLabel");
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ClosedFormat;
            this.stateLabel.Offline = false;
            this.stateLabel.TabIndex = 3;
            this.stateLabel.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 5;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // CalibrateRotaryTrayForm
            // 
            this.AcceptButton = this.startStopNextButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CancelButton = this.closeButton;
            this.CausesValidation = true;
            this.ClientSize = new System.Drawing.Size(394, 211);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.stateLabel);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.stepLabel);
            this.Controls.Add(this.startStopNextButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.warningLabel);
            this.Name = "CalibrateRotaryTrayForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.CalibrateRotaryTrayForm_Deactivate);
            this.Activated += new System.EventHandler(this.CalibrateRotaryTrayForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.warningLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopNextButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            this.resultsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

    }
}
