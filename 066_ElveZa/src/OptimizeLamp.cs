/*
 * Runs a lamp-optimize routine on a remote instrument through IRemoteRI and shows the outcome in a
 * WinForms dialog, by overriding hooks of DiagDialogBaseClass. Start launches the routine,
 * GetStatusAndData supplies the instrument's status XML, GetResults fetches the result XML, and
 * DisplayResults fills the result labels, which ClearResults empties again. Only the constructor
 * that takes an IRemoteRI stores the instrument link and hands the base class its buttons, counter
 * and panel. The displayed XML is kept in xmlResult so the print button can turn it into a text
 * report with XmlToText.
 */
using Microsoft.Samples;
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Xml;
using Talrelor.Controls;
using ElveZa.Remote;

namespace ElveZa
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class OptimizeLamp : DiagDialogBaseClass
    {
        /// <summary>
        /// Supplies the help file names and keyword used to point F1 help at this dialog when it is
        /// activated.
        /// </summary>
        readonly ElveZa.V140.IdentityInfo identityInfo = ElveZa.V140.Identity.Info();

        #region Constructors

        /// <summary>
        /// Construct the RI Optimize Lamp Diagnostics dialog.
        /// </summary>
        public OptimizeLamp()
        {
            // Builds the controls only: iRemoteRI stays null, so Start, GetResults,
            // InstrumentAbort and GetStatusAndData need the other constructor.
            try
            {
                InitializeComponent();
            }
            catch (Exception exc)
            {
                // A failure while building controls is logged, and construction still completes.
                TraceLog.WriteException(exc);
            }
        }

        /// <summary>
        /// Construct the RI Optimize Lamp Diagnostics dialog.
        /// </summary>
        /// <param name="iRemote">Instrument interface</param>
        public OptimizeLamp(IRemoteRI iRemote)
        {
            // InitializeComponent must come first, because every later step touches the controls
            // it creates.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // set state of info results
                ConfigFailInfoControls(false);

                // Set the format strings.
                runtimeCounter.Units = Resources.GetString("Units_Minutes");
                // The leading space keeps the unit text apart from the number in the current box.
                currentBox.Units = " " + Resources.GetString("RI_LampCurrentUnits");
                // These texts are cached so DisplayResults can write the verdict without looking
                // up resources again.
                PASSED = Resources.GetString("RITest_Passed");
                FAILED = Resources.GetString("RITest_Failed");

                // Grab interface to the instrument
                iRemoteRI = iRemote;

                // Assign pointers to commonly used buttons
                StartStopButton = startStopButton;
                CloseButton = closeButton;
                FunctionStateLabel = functionState;
                RuntimeCounter = runtimeCounter;
                BottomControl = resultsPanel;
                ResultsButton = resultsButton;
                // RIName is read from the passed interface, so a null iRemote throws here; the
                // catch below swallows it, and the function-name assignments after this line are
                // then skipped.
                InstrIdentifier = iRemoteRI.RIName;

                // Function name to record in logs.
                FunctionNameToLog = Resources.GetString("RIOptimizeLamp_FunctionName");
                // The name written to logs and the displayed function name come from the same
                // resource key.
                FunctionName = Resources.GetString("RIOptimizeLamp_FunctionName");
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components = null;
        private ConsoleButton startStopButton;
        private ElveZa.Remote.IRemoteRI iRemoteRI;
        private Talrelor.Controls.CounterControl runtimeCounter;
        private ConsoleLabel label15;
        private ConsoleButton closeButton;
        private ConsolePanel resultsPanel;
        private ConsoleLabel testResultsLabel;
        private ConsoleLabel gainLabel;
        private ConsoleLabel functionState;
        private ConsoleLabel ALabel;
        private ConsoleLabel currentLabel;
        private ConsoleLabel_V150 ABox;
        private ConsoleLabel gainBox;
        private ConsoleButton printButton;
        private ConsoleLabel currentBox;
        private ConsoleLabel currentUnits;
        private ConsoleButton resultsButton;
        private ConsoleLabel gainUnits;
        private ConsoleLabel passFailLabel;
        private ConsoleLabel passFailBox;
        /// <summary>
        /// Holds the OuterXml of the last displayed result; it stays null until DisplayResults
        /// runs, and printing reads it.
        /// </summary>
        string xmlResult;
        /// <summary>
        /// These two hold the help target that was active before this dialog, so deactivation can
        /// restore it.
        /// </summary>
        string helpFilename;
        string helpKeyword;
        private ConsoleLabel_V150 BBox;
        private ConsoleLabel BLabel;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        string PASSED;
        string FAILED;

        #endregion

        /// <summary>
        /// Most sizes, positions and texts are applied from the resource file by ApplyResources, so
        /// the layout is not visible here; OptimizeLamp_Load later shifts the value boxes next to
        /// their labels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizeLamp));
            this.startStopButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.label15 = new ElveZa.ConsoleLabel();
            this.resultsPanel = new ElveZa.ConsolePanel();
            this.BBox = new ElveZa.ConsoleLabel_V150();
            this.BLabel = new ElveZa.ConsoleLabel();
            this.passFailLabel = new ElveZa.ConsoleLabel();
            this.passFailBox = new ElveZa.ConsoleLabel();
            this.gainUnits = new ElveZa.ConsoleLabel();
            this.currentBox = new ElveZa.ConsoleLabel();
            this.ABox = new ElveZa.ConsoleLabel_V150();
            this.gainBox = new ElveZa.ConsoleLabel();
            this.currentLabel = new ElveZa.ConsoleLabel();
            this.ALabel = new ElveZa.ConsoleLabel();
            this.gainLabel = new ElveZa.ConsoleLabel();
            this.currentUnits = new ElveZa.ConsoleLabel();
            this.testResultsLabel = new ElveZa.ConsoleLabel();
            this.printButton = new ElveZa.ConsoleButton();
            this.functionState = new ElveZa.ConsoleLabel();
            this.resultsButton = new ElveZa.ConsoleButton();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passFailLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passFailBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ABox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ALabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testResultsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // startStopButton
            // 
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NotDefined;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.BoldDialogText;
            this.startStopButton.Exclusive = false;
            this.startStopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.startStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startStopButton.ForeColor = System.Drawing.Color.Black;
            this.startStopButton.HasError = false;
            this.startStopButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.startStopButton, "startStopButton");
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Offline = false;
            this.startStopButton.TabIndex = 5;
            this.startStopButton.ToolTip = "";
            this.startStopButton.UseVisualStyleBackColor = false;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NotDefined;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.BoldDialogText;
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
            this.closeButton.TabIndex = 4;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.DialogText;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            this.runtimeCounter.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
            this.runtimeCounter.Maximum = ((double)(100));
            this.runtimeCounter.Minimum = ((double)(0));
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.SetPoint = ((double)(100));
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.TabIndex = 5;
            this.runtimeCounter.Text = null;
            this.runtimeCounter.Unbounded = true;
            this.runtimeCounter.Units = "min";
            this.runtimeCounter.Value = ((double)(0));
            this.runtimeCounter.WarningPoint = ((double)(90));
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label15.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.label15.ConsoleFontStyle = ElveZa.FontStyleType.LabellingTextSmallDisabled;
            this.label15.DecimalPlaces = -1;
            this.label15.Exclusive = false;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.label15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.label15.Offline = false;
            this.label15.TabIndex = 6;
            this.label15.WordWrap = false;
            // 
            // resultsPanel
            // 
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.resultsPanel.ConsoleFontStyle = ElveZa.FontStyleType.NotDefined;
            this.resultsPanel.Controls.Add(this.BBox);
            this.resultsPanel.Controls.Add(this.BLabel);
            this.resultsPanel.Controls.Add(this.passFailLabel);
            this.resultsPanel.Controls.Add(this.passFailBox);
            this.resultsPanel.Controls.Add(this.gainUnits);
            this.resultsPanel.Controls.Add(this.currentBox);
            this.resultsPanel.Controls.Add(this.ABox);
            this.resultsPanel.Controls.Add(this.gainBox);
            this.resultsPanel.Controls.Add(this.currentLabel);
            this.resultsPanel.Controls.Add(this.ALabel);
            this.resultsPanel.Controls.Add(this.gainLabel);
            this.resultsPanel.Controls.Add(this.currentUnits);
            this.resultsPanel.Controls.Add(this.testResultsLabel);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Exclusive = false;
            this.resultsPanel.Font = new System.Drawing.Font("Courier New", 12F);
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.Offline = false;
            this.resultsPanel.RoundedCorners = true;
            this.resultsPanel.TabIndex = 8;
            // 
            // BBox
            // 
            this.BBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.BBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.BBox.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnlyNumericData;
            this.BBox.DecimalPlaces = 0;
            this.BBox.Exclusive = false;
            this.BBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.BBox.ForeColor = System.Drawing.Color.Navy;
            this.BBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.BBox, "BBox");
            this.BBox.Name = "BBox";
            this.BBox.NumericFormat = ElveZa.ConsoleLabel_V150.NumericFormatEnum.SimpleText;
            this.BBox.Offline = false;
            this.BBox.TabIndex = 52;
            this.BBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BBox.WordWrap = false;
            // 
            // BLabel
            // 
            this.BLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.BLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.BLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabellingTextSmallDisabled;
            this.BLabel.DecimalPlaces = -1;
            this.BLabel.Exclusive = false;
            this.BLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.BLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.BLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.BLabel, "BLabel");
            this.BLabel.Name = "BLabel";
            this.BLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.BLabel.Offline = false;
            this.BLabel.TabIndex = 51;
            this.BLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BLabel.WordWrap = false;
            // 
            // passFailLabel
            // 
            this.passFailLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.passFailLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.passFailLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabellingTextSmallDisabled;
            this.passFailLabel.DecimalPlaces = -1;
            this.passFailLabel.Exclusive = false;
            this.passFailLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.passFailLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.passFailLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.passFailLabel, "passFailLabel");
            this.passFailLabel.Name = "passFailLabel";
            this.passFailLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.passFailLabel.Offline = false;
            this.passFailLabel.TabIndex = 50;
            this.passFailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.passFailLabel.WordWrap = false;
            // 
            // passFailBox
            // 
            this.passFailBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.passFailBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.passFailBox.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnlyNumericData;
            this.passFailBox.DecimalPlaces = -1;
            this.passFailBox.Exclusive = false;
            this.passFailBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.passFailBox.ForeColor = System.Drawing.Color.Navy;
            this.passFailBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.passFailBox, "passFailBox");
            this.passFailBox.Name = "passFailBox";
            this.passFailBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.passFailBox.Offline = false;
            this.passFailBox.TabIndex = 49;
            this.passFailBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.passFailBox.WordWrap = false;
            // 
            // gainUnits
            // 
            this.gainUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.gainUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.gainUnits.ConsoleFontStyle = ElveZa.FontStyleType.LabellingTextSmallDisabled;
            this.gainUnits.DecimalPlaces = -1;
            this.gainUnits.Exclusive = false;
            this.gainUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gainUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.gainUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.gainUnits, "gainUnits");
            this.gainUnits.Name = "gainUnits";
            this.gainUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.gainUnits.Offline = false;
            this.gainUnits.TabIndex = 45;
            this.gainUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.gainUnits.Visible = false;
            this.gainUnits.WordWrap = false;
            // 
            // currentBox
            // 
            this.currentBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.currentBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.currentBox.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnlyNumericData;
            this.currentBox.DecimalPlaces = 1;
            this.currentBox.Exclusive = false;
            this.currentBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.currentBox.ForeColor = System.Drawing.Color.Navy;
            this.currentBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.currentBox, "currentBox");
            this.currentBox.Name = "currentBox";
            this.currentBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.currentBox.Offline = false;
            this.currentBox.TabIndex = 32;
            this.currentBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.currentBox.WordWrap = false;
            // 
            // ABox
            // 
            this.ABox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ABox.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.ABox.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnlyNumericData;
            this.ABox.DecimalPlaces = 0;
            this.ABox.Exclusive = false;
            this.ABox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.ABox.ForeColor = System.Drawing.Color.Navy;
            this.ABox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.ABox, "ABox");
            this.ABox.Name = "ABox";
            this.ABox.NumericFormat = ElveZa.ConsoleLabel_V150.NumericFormatEnum.SimpleText;
            this.ABox.Offline = false;
            this.ABox.TabIndex = 31;
            this.ABox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ABox.WordWrap = false;
            // 
            // gainBox
            // 
            this.gainBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.gainBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.gainBox.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnlyNumericData;
            this.gainBox.DecimalPlaces = 0;
            this.gainBox.Exclusive = false;
            this.gainBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.gainBox.ForeColor = System.Drawing.Color.Navy;
            this.gainBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.gainBox, "gainBox");
            this.gainBox.Name = "gainBox";
            this.gainBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.gainBox.Offline = false;
            this.gainBox.TabIndex = 30;
            this.gainBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gainBox.WordWrap = false;
            // 
            // currentLabel
            // 
            this.currentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.currentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.currentLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabellingTextSmallDisabled;
            this.currentLabel.DecimalPlaces = -1;
            this.currentLabel.Exclusive = false;
            this.currentLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.currentLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.currentLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.currentLabel, "currentLabel");
            this.currentLabel.Name = "currentLabel";
            this.currentLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.currentLabel.Offline = false;
            this.currentLabel.TabIndex = 20;
            this.currentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.currentLabel.WordWrap = false;
            // 
            // ALabel
            // 
            this.ALabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ALabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.ALabel.ConsoleFontStyle = ElveZa.FontStyleType.LabellingTextSmallDisabled;
            this.ALabel.DecimalPlaces = -1;
            this.ALabel.Exclusive = false;
            this.ALabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ALabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.ALabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.ALabel, "ALabel");
            this.ALabel.Name = "ALabel";
            this.ALabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.ALabel.Offline = false;
            this.ALabel.TabIndex = 19;
            this.ALabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ALabel.WordWrap = false;
            // 
            // gainLabel
            // 
            this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.gainLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.gainLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabellingTextSmallDisabled;
            this.gainLabel.DecimalPlaces = -1;
            this.gainLabel.Exclusive = false;
            this.gainLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gainLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.gainLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.gainLabel, "gainLabel");
            this.gainLabel.Name = "gainLabel";
            this.gainLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.gainLabel.Offline = false;
            this.gainLabel.TabIndex = 11;
            this.gainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gainLabel.WordWrap = false;
            // 
            // currentUnits
            // 
            this.currentUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.currentUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.currentUnits.ConsoleFontStyle = ElveZa.FontStyleType.LabellingTextSmallDisabled;
            this.currentUnits.DecimalPlaces = -1;
            this.currentUnits.Exclusive = false;
            this.currentUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.currentUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.currentUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.currentUnits, "currentUnits");
            this.currentUnits.Name = "currentUnits";
            this.currentUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.currentUnits.Offline = false;
            this.currentUnits.TabIndex = 17;
            this.currentUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.currentUnits.Visible = false;
            this.currentUnits.WordWrap = false;
            // 
            // testResultsLabel
            // 
            this.testResultsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.testResultsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LowLight;
            this.testResultsLabel.ConsoleFontStyle = ElveZa.FontStyleType.BoldLabellingText;
            this.testResultsLabel.DecimalPlaces = -1;
            this.testResultsLabel.Exclusive = false;
            this.testResultsLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.testResultsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.testResultsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.testResultsLabel, "testResultsLabel");
            this.testResultsLabel.Name = "testResultsLabel";
            this.testResultsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.testResultsLabel.Offline = false;
            this.testResultsLabel.TabIndex = 0;
            this.testResultsLabel.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NotDefined;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.BoldDialogText;
            this.printButton.Enabled = false;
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
            this.printButton.Click += new System.EventHandler(this.printButton_Click);

            // 
            // functionState
            // 
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnlyButtonText;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            this.functionState.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ShowNumberGroupSeperator;
            this.functionState.Offline = false;
            this.functionState.TabIndex = 23;
            this.functionState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.functionState.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NotDefined;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.BoldDialogText;
            this.resultsButton.Exclusive = false;
            this.resultsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.resultsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.TabIndex = 26;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            // 
            // OptimizeLamp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(482, 171);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.functionState);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.startStopButton);
            this.Controls.Add(this.resultsPanel);
            this.Name = "OptimizeLamp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.OnOptimizeLamp_Deactivate);
            this.Load += new System.EventHandler(this.OptimizeLamp_Load);
            this.Activated += new System.EventHandler(this.OnOptimizeLamp_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passFailLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passFailBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ABox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ALabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testResultsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #region Clean up any resources being used.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if disposing Managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Any exception during disposal, including one from base.Dispose, is swallowed without
            // logging.
            try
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
            catch (Exception)
            {
                // do nothing
            }
        }

        #endregion

        /// <summary>
        /// Blanks the pass/fail, gain, A and current boxes.
        /// </summary>
        protected override void ClearResults()
        {
            passFailBox.Text = "";
            gainBox.Text = "";
            ABox.Text = "";
            currentBox.Text = "";
        }

        /// <summary>
        /// The instrument returns its results as XML, so xmlResults is always true.
        /// </summary>
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            iRemoteRI.GetOptimizeLampResults(out resultsXml);
            xmlResults = true;
        }

        protected override bool Start()
        {
            // Printing stays off for the length of a run until DisplayResults enables it again, so
            // results from an earlier run are not printed while a new one is under way.
            printButton.Enabled = false;
            return iRemoteRI.OptimizeLamp();
        }

        protected override void InstrumentAbort()
        {
            // An abort is handled by resetting the instrument.
            iRemoteRI.ResetRI();
        }

        protected static string ReformatIntStringWithSeparators(string number)
        {
            // TryParse leaves value at 0 on failure, so "abc", an empty string or a number beyond
            // Int32 all come out as "0"; "1234567" becomes "1,234,567" in a culture with comma
            // grouping.
            int value = 0;
            // Convert number into an Int32 value.
            Int32.TryParse(number, out value);
            // Convert calibration value stored as Int, to readable string 
            // with correct thousands separators
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            return string.Format(ci, "{0:#,0}", value);
        }

        protected void ConfigFailInfoControls(bool enable)
        {
            // Passing true shows the gain, A, B and current fields; the pass/fail box is not
            // touched and stays visible either way.
            gainLabel.Visible = enable;
            gainBox.Visible = enable;

            ALabel.Visible = enable;
            ABox.Visible = enable;

            BLabel.Visible = enable;
            BBox.Visible = enable;

            currentLabel.Visible = enable;
            currentBox.Visible = enable;
            currentUnits.Visible = enable;
        }

        /// <summary>
        /// Overridable method to allow implementors to display test results specific info.
        /// </summary>
        protected override void DisplayResults(XmlNode resultsRoot)
        {
            xmlResult = resultsRoot.OuterXml;
            bool passed = true;

            // Elements are looked up by name, and a missing one yields null, which throws here;
            // only the exact text "true" counts as passed, so "True" shows FAILED.
            if (resultsRoot["TestFinished"].InnerText == "true")
            {
                passFailBox.Text = PASSED;
            }
            else
            {
                passed = false;
                passFailBox.Text = FAILED;
            }

            // The detail fields are shown only when the test did not pass.
            ConfigFailInfoControls(!passed);

            gainBox.Text = resultsRoot["Gain"].InnerText;

            // Format Counts values.
            StringBuilder sb = new StringBuilder();
            // For example, an A of "25000" is shown as "25,000" followed by a space and the counts
            // unit.
            sb.Append(ReformatIntStringWithSeparators(resultsRoot["A"].InnerText));
            sb.Append(" ");
            sb.Append(Resources.GetString("UnitsCounts"));
            ABox.Text = sb.ToString();

            // A fresh builder keeps the A text out of the B box.
            sb = new StringBuilder();
            sb.Append(ReformatIntStringWithSeparators(resultsRoot["B"].InnerText));
            sb.Append(" ");
            sb.Append(Resources.GetString("UnitsCounts"));
            BBox.Text = sb.ToString();

            currentBox.Text = resultsRoot["Current"].InnerText;

            printButton.Enabled = true; // allow user to print results
        }

        /// <summary>
        /// Returns status string and data in a queue.
        /// </summary>
        /// <returns>Queue containing status and data.</returns>
        protected override Queue GetStatusAndData()
        {
            // The queue carries a single item, the current status XML.
            Queue statusAndData = new Queue();
            statusAndData.Enqueue(iRemoteRI.StatusXml);
            return statusAndData;
        }

        private void printButton_Click(object sender, System.EventArgs e)
        {
            // The button is enabled only by DisplayResults, so xmlResult holds a result by the
            // time this runs.
            string resultsText = XmlToText(xmlResult);
            Print(resultsText);
        }

        /// <summary>
        /// Builds the printable report from the result XML; any failure is logged, and the input
        /// text is returned unchanged.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                // The heading and the function name use the same resource string; only
                // functionName is used below.
                string functionName = Resources.GetString("RIOptimizeLamp_FunctionName");
                string title = Resources.GetString("RIOptimizeLamp_FunctionName");

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlIn);
                XmlNode root = xmlDoc.DocumentElement;

                StringBuilder sb = new StringBuilder();
                int aCounts = 0;
                int bCounts = 0;
                // A or B text that is not an integer is treated as 0 in all four count lines.
                Int32.TryParse(root["A"].InnerText, out aCounts);
                Int32.TryParse(root["B"].InnerText, out bCounts);

                sb.AppendFormat(Resources.GetString("RI_Results"), functionName);
                sb.Append(Resources.GetString("RI_OptimizeResult"));

                // The verdict uses the same exact "true" test as DisplayResults.
                if (root["TestFinished"].InnerText == "true")
                {
                    sb.Append(Resources.GetString("RITest_Passed"));
                }
                else
                {
                    sb.Append(Resources.GetString("RITest_Failed"));
                }

                sb.AppendFormat(Resources.GetString("RIOptimizeLamp_Gain"), root["Gain"].InnerText);
                sb.AppendFormat(Resources.GetString("RIOptimizeLamp_Current"), root["Current"].InnerText, Resources.GetString("RI_LampCurrentUnits"));
                sb.AppendFormat(Resources.GetString("RIOptimizeLamp_A"), string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, "{0:#,0}", aCounts), Resources.GetString("UnitsCounts"));
                sb.AppendFormat(Resources.GetString("RIOptimizeLamp_B"), string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, "{0:#,0}", bCounts), Resources.GetString("UnitsCounts"));
                // With A = 30000 and B = 20000, the sum line shows "50,000" and the difference
                // line shows "10,000", grouped by the current culture.
                sb.AppendFormat(Resources.GetString("RIOptimizeLamp_APlusB"), string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, "{0:#,0}", aCounts + bCounts), Resources.GetString("UnitsCounts"));
                sb.AppendFormat(Resources.GetString("RIOptimizeLamp_AMinusB"), string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, "{0:#,0}", aCounts - bCounts), Resources.GetString("UnitsCounts"));

                return sb.ToString();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }

            // Failed to convert the xml info, just return the string unchanged.
            return xmlIn;
        }


        /// <summary>
        /// Pops results dialog after data has completed.
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            // The results view is opened by calling the results button's click handler, but only
            // while bShowResults is false.
            if (!bShowResults)
            {
                resultsButton_Click(this, new EventArgs());
            }
        }

        private void OnOptimizeLamp_Activated(object sender, EventArgs e)
        {
            // The current help target is saved first, and then this dialog's target is set in the
            // form "<HelpSubFile>.chm::<keyword>".
            F1HelpFilter.GetHelpID(ref helpFilename, ref helpKeyword);
            F1HelpFilter.SetHelpID(this, "",
                                   identityInfo.HelpSubFile + ".chm::" +
                                   identityInfo.HelpKeyword("optimize_lamp"),
                                   identityInfo.HelpFile + ".chm");
        }
        private void OnOptimizeLamp_Deactivate(object sender, EventArgs e)
        {
            // Restores the help target that was saved when the dialog was activated.
            F1HelpFilter.SetPreviousHelpID(helpFilename, helpKeyword);
        }

        private void OptimizeLamp_Load(object sender, EventArgs e)
        {
            // Each value box is placed 6 pixels right of its label's right edge and keeps its Y
            // position; for example, a label at X = 10 with width 80 puts its box at X = 96, so
            // localized labels of any width do not overlap their values.
            passFailBox.Location = new System.Drawing.Point((passFailLabel.Location.X + passFailLabel.Size.Width) + 6, passFailBox.Location.Y);
            gainBox.Location = new System.Drawing.Point((gainLabel.Location.X + gainLabel.Size.Width) + 6, gainBox.Location.Y);
            currentBox.Location = new System.Drawing.Point((currentLabel.Location.X + currentLabel.Size.Width) + 6, currentBox.Location.Y);
            ABox.Location = new System.Drawing.Point((ALabel.Location.X + ALabel.Size.Width) + 6, ABox.Location.Y);
            BBox.Location = new System.Drawing.Point((BLabel.Location.X + BLabel.Size.Width) + 6, BBox.Location.Y);
        }
    }
}
