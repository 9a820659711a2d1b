/*
 * Runs a heater/cooler service diagnostic on a remote instrument through IRemoteSM, then shows and
 * prints its results. The base dialog drives the run through the overridden hooks: Start launches
 * the test, GetStatusAndData feeds status XML while it runs, GetResults fetches the result XML,
 * DisplayResults fills the value labels and keeps the XML for printing, and ClearResults blanks
 * the labels. Only the constructor taking IRemoteSM wires the controls and the remote link; the
 * parameterless one just builds the layout. While the form is active it switches F1 help to this
 * test's topic and restores the previous topic when it loses focus.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Text;
using Talrelor.Controls;
using ElveZa.Remote;


namespace ElveZa
{


    /// <summary>
    /// Summary description for ServiceCompartmentTemperatureTestForm.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]

    public class ServiceCompartmentTemperatureTestForm : DiagDialogBaseClass
    {
        #region Fields

        /// <summary>
        /// Localized yes/no texts, filled once in the constructor and shown by DisplayResults for
        /// the pass result.
        /// </summary>
        private string YES;
        private string NO;
        private ConsoleButton startStopButton;
        private Talrelor.Controls.CounterControl runtimeCounter;
        private ConsoleLabel label15;
        private ConsoleButton closeButton;
        private System.Windows.Forms.Panel resultsPanel;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel ambientTemp;
        private ConsoleLabel consoleLabel7;
        private ConsoleLabel functionState;
        private ConsoleLabel testPassed;
        private ConsoleButton printButton;
        private ConsoleButton resultsButton;
        private ConsoleLabel volumeUnits;
        private ConsoleLabel ambient;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ConsoleLabel heatSinkCoolRate;
        private ConsoleLabel consoleLabel10;
        private ConsoleLabel heatSinkCoolingRate;
        private ConsoleLabel tempDrop;
        private ConsoleLabel consoleLabel6;
        private ConsoleLabel sampleCompTempDrop;
        private ConsoleLabel coolRate;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel passCoolRateCriteria;
        /// <summary>
        /// Outer XML of the last displayed result. It is set by DisplayResults and read by the
        /// print handler, and stays null until a result has been shown.
        /// </summary>
        private string xmlResult;
        private ConsoleButton helpButton;
        /// <summary>
        /// Help context saved on Activated and put back on Deactivate, so the help topic of the
        /// previous window survives this dialog.
        /// </summary>
        string filename;
        string keyword;
        string chmfilename;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Remote instrument link used by every test hook; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private IRemoteSM iRemoteSM = null;

        #endregion Fields


        #region Constructors (2)

        /// <summary>
        /// Layout-only constructor; any exception from building the controls is logged, not thrown.
        /// </summary>
        public ServiceCompartmentTemperatureTestForm()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //

                InitializeComponent();
            }
            catch (Exception tcfE)
            {
                TraceLog.WriteException(tcfE);
            }
        }

        //! Constructor.
        public ServiceCompartmentTemperatureTestForm(IRemoteSM iRemote)
        {
            // Any exception is logged and swallowed, so every step after a failing one is skipped
            // and its base property keeps its default.
            try
            {
                InitializeComponent();

                runtimeCounter.Units = Resources.GetString("Units_Minutes");

                iRemoteSM = iRemote;

                // Hands the concrete controls to the base class, which drives the start/stop
                // button, state label, runtime counter and results panel.
                StartStopButton = startStopButton;
                CloseButton = closeButton;
                FunctionStateLabel = functionState;
                RuntimeCounter = runtimeCounter;
                BottomControl = resultsPanel;
                ResultsButton = resultsButton;

                // Cached here so DisplayResults does not look up resources on every result.
                YES = Resources.GetICSEnumeration("gBoolean", "BooleanYes_1A");
                NO = Resources.GetICSEnumeration("gBoolean", "BooleanNo_0A");


                // Change to host tfFid_HeaterCoolerServDiagTest enum and set necessary variable.
                //
                FunctionNameToLog = Resources.GetString("HeaterCoolerServDiagTest");
                FunctionName = Resources.GetICSEnumeration("tFunction", "Fid_SampleHeaterCoolerServDiagTest_1035");
                // Last, as the lookup fails while the instrument is unreachable.
                InstrIdentifier = iRemoteSM.AutosamplerName;

            }
            catch (Exception tcfE)
            {
                TraceLog.WriteException(tcfE);
            }
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Reads the current help context before setting this test's topic; reversing the two calls
        /// would save this dialog's own topic and restore it on Deactivate.
        /// </summary>
        private void ServiceCompTempTest_Activated(object sender, EventArgs e)
        {
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_HeaterCoolerTest");
        }

        private void ServiceCompTempTest_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        }

        /// <summary>
        /// The help button is created hidden, so this handler only runs if something makes it
        /// visible.
        /// </summary>
        void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Exceptions during disposal are swallowed, so a failing dispose never reaches the
            // caller.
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
            catch
            {
            }
        }

        ///<summary>
        /// Clear results
        ///</summary>
        protected override void ClearResults()
        {
            // Resets only the value labels; xmlResult and the print button's state are left as
            // they are.
            testPassed.Text = "";
            ambient.Text = "";
            coolRate.Text = "";
            tempDrop.Text = "";
            heatSinkCoolRate.Text = "";
        }
        ///<summary>
        /// Get the results
        ///</summary>
        ///<param name="resultsXml">results in Xml format</param>
        ///<param name="xmlResults">Boolean is this is Xml or not.</param>
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            // The remote call's return value tells the base class whether resultsXml holds XML.
            xmlResults = iRemoteSM.GetHeaterCoolerServDiagTestResults(out resultsXml);
        }

        /// <summary>
        /// Start the Function
        /// </summary>
        /// <returns>Run</returns>
        protected override bool Start()
        {
            // Printing stays disabled for the whole run and is re-enabled only by DisplayResults.
            printButton.Enabled = false;
            iRemoteSM.HeaterCoolerServDiagTest();
            return true;
        }
        /// <summary>
        /// Abort the diagnostics.
        /// </summary>
        protected override void InstrumentAbort()
        {
            // Aborting resets the whole autosampler rather than only stopping this test.
            iRemoteSM.ResetAutosampler();
        }
        ///<summary>
        /// Get the 1st Status
        ///</summary>
        ///<param name="asRoot">The autosamplerstatus root node</param>
        protected override void FirstStatus(XmlNode asRoot)
        {
        }
        /// <summary>
        /// DISPLAY RESULTS
        /// </summary>
        ///<param name="resultsRoot">XmlNode</param>
        protected override void DisplayResults(XmlNode resultsRoot)
        {
            // The raw XML is cached before the fields are read, so the printout uses exactly the
            // XML that was received.
            xmlResult = resultsRoot.OuterXml;

            // The comparison is exact and case-sensitive: "true" shows YES, while "True" or "1"
            // shows NO.
            if (resultsRoot["Pass"].InnerText == "true")
                testPassed.Text = YES;
            else
                testPassed.Text = NO;

            // Values are shown as received, with no number formatting or unit conversion.
            ambient.Text = resultsRoot["AmbientDegC"].InnerText;
            coolRate.Text = resultsRoot["PassCoolRateCriteriaDegCpMin"].InnerText;
            tempDrop.Text = resultsRoot["SampleCompTempDropDegC"].InnerText;
            heatSinkCoolRate.Text = resultsRoot["HeatSinkCoolingRateDegCpMin"].InnerText;

            // Enabled only after every label is filled; an exception above leaves printing
            // disabled.
            printButton.Enabled = true;
        }

        /// <summary>
        /// Get Status and Data while the counters are counting and test are running.
        /// </summary>
        /// <returns></returns>
        protected override Queue GetStatusAndData()
        {
            // Each poll returns a queue holding a single status XML snapshot.
            Queue acIn = new Queue();
            acIn.Enqueue(iRemoteSM.AutosamplerStatusXml);
            return acIn;
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            // Converts the cached XML into report text; if conversion fails, the raw XML is
            // printed instead.
            string stXmlAsTextData = XmlToText(xmlResult);
            Print(stXmlAsTextData);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceCompartmentTemperatureTestForm));
            this.startStopButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.label15 = new ElveZa.ConsoleLabel();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.heatSinkCoolRate = new ElveZa.ConsoleLabel();
            this.consoleLabel10 = new ElveZa.ConsoleLabel();
            this.heatSinkCoolingRate = new ElveZa.ConsoleLabel();
            this.tempDrop = new ElveZa.ConsoleLabel();
            this.consoleLabel6 = new ElveZa.ConsoleLabel();
            this.sampleCompTempDrop = new ElveZa.ConsoleLabel();
            this.coolRate = new ElveZa.ConsoleLabel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.passCoolRateCriteria = new ElveZa.ConsoleLabel();
            this.ambient = new ElveZa.ConsoleLabel();
            this.volumeUnits = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.consoleLabel7 = new ElveZa.ConsoleLabel();
            this.testPassed = new ElveZa.ConsoleLabel();
            this.ambientTemp = new ElveZa.ConsoleLabel();
            this.printButton = new ElveZa.ConsoleButton();
            this.functionState = new ElveZa.ConsoleLabel();
            this.resultsButton = new ElveZa.ConsoleButton();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heatSinkCoolRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heatSinkCoolingRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempDrop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleCompTempDrop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coolRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passCoolRateCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testPassed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // startStopButton
            // 
            this.startStopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Flat;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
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
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Flat;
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
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradiant;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            this.runtimeCounter.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.IsWaste = false;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
            this.runtimeCounter.Maximum = 100D;
            this.runtimeCounter.Minimum = 0D;
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.SetPoint = 100D;
            this.runtimeCounter.SetWarningPointColor = System.Drawing.Color.Green;
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowMinimum = true;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.TabIndex = 5;
            this.runtimeCounter.Unbounded = true;
            this.runtimeCounter.Value = 0D;
            this.runtimeCounter.WarningPoint = 90D;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label15.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradiant;
            this.label15.ConsoleFontStyle = ElveZa.FontStyleType.SubLabel;
            this.label15.DecimalPlaces = -1;
            this.label15.Exclusive = false;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.label15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.label15.Offline = false;
            this.label15.TabIndex = 6;
            this.label15.WordWrap = false;
            // 
            // resultsPanel
            // 
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.heatSinkCoolRate);
            this.resultsPanel.Controls.Add(this.consoleLabel10);
            this.resultsPanel.Controls.Add(this.heatSinkCoolingRate);
            this.resultsPanel.Controls.Add(this.tempDrop);
            this.resultsPanel.Controls.Add(this.consoleLabel6);
            this.resultsPanel.Controls.Add(this.sampleCompTempDrop);
            this.resultsPanel.Controls.Add(this.coolRate);
            this.resultsPanel.Controls.Add(this.consoleLabel3);
            this.resultsPanel.Controls.Add(this.passCoolRateCriteria);
            this.resultsPanel.Controls.Add(this.ambient);
            this.resultsPanel.Controls.Add(this.volumeUnits);
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.consoleLabel7);
            this.resultsPanel.Controls.Add(this.testPassed);
            this.resultsPanel.Controls.Add(this.ambientTemp);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.TabIndex = 8;
            // 
            // heatSinkCoolRate
            // 
            this.heatSinkCoolRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.heatSinkCoolRate.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.heatSinkCoolRate.ConsoleFontStyle = ElveZa.FontStyleType.LabelValue;
            this.heatSinkCoolRate.DecimalPlaces = -1;
            this.heatSinkCoolRate.Exclusive = false;
            this.heatSinkCoolRate.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.heatSinkCoolRate.ForeColor = System.Drawing.Color.Navy;
            this.heatSinkCoolRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.heatSinkCoolRate, "heatSinkCoolRate");
            this.heatSinkCoolRate.Name = "heatSinkCoolRate";
            this.heatSinkCoolRate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.heatSinkCoolRate.Offline = false;
            this.heatSinkCoolRate.TabIndex = 35;
            this.heatSinkCoolRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.heatSinkCoolRate.WordWrap = false;
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.FieldLabel;
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Exclusive = false;
            this.consoleLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.TabIndex = 34;
            this.consoleLabel10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel10.WordWrap = false;
            // 
            // heatSinkCoolingRate
            // 
            this.heatSinkCoolingRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.heatSinkCoolingRate.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.heatSinkCoolingRate.ConsoleFontStyle = ElveZa.FontStyleType.SubLabel;
            this.heatSinkCoolingRate.DecimalPlaces = -1;
            this.heatSinkCoolingRate.Exclusive = false;
            this.heatSinkCoolingRate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.heatSinkCoolingRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.heatSinkCoolingRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.heatSinkCoolingRate, "heatSinkCoolingRate");
            this.heatSinkCoolingRate.Name = "heatSinkCoolingRate";
            this.heatSinkCoolingRate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.heatSinkCoolingRate.Offline = false;
            this.heatSinkCoolingRate.TabIndex = 33;
            this.heatSinkCoolingRate.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.heatSinkCoolingRate.WordWrap = false;
            // 
            // tempDrop
            // 
            this.tempDrop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.tempDrop.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.tempDrop.ConsoleFontStyle = ElveZa.FontStyleType.LabelValue;
            this.tempDrop.DecimalPlaces = -1;
            this.tempDrop.Exclusive = false;
            this.tempDrop.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.tempDrop.ForeColor = System.Drawing.Color.Navy;
            this.tempDrop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.tempDrop, "tempDrop");
            this.tempDrop.Name = "tempDrop";
            this.tempDrop.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.tempDrop.Offline = false;
            this.tempDrop.TabIndex = 32;
            this.tempDrop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tempDrop.WordWrap = false;
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.FieldLabel;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            this.consoleLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.TabIndex = 31;
            this.consoleLabel6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel6.WordWrap = false;
            // 
            // sampleCompTempDrop
            // 
            this.sampleCompTempDrop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.sampleCompTempDrop.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.sampleCompTempDrop.ConsoleFontStyle = ElveZa.FontStyleType.SubLabel;
            this.sampleCompTempDrop.DecimalPlaces = -1;
            this.sampleCompTempDrop.Exclusive = false;
            this.sampleCompTempDrop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.sampleCompTempDrop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.sampleCompTempDrop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.sampleCompTempDrop, "sampleCompTempDrop");
            this.sampleCompTempDrop.Name = "sampleCompTempDrop";
            this.sampleCompTempDrop.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.sampleCompTempDrop.Offline = false;
            this.sampleCompTempDrop.TabIndex = 30;
            this.sampleCompTempDrop.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.sampleCompTempDrop.WordWrap = false;
            // 
            // coolRate
            // 
            this.coolRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.coolRate.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.coolRate.ConsoleFontStyle = ElveZa.FontStyleType.LabelValue;
            this.coolRate.DecimalPlaces = -1;
            this.coolRate.Exclusive = false;
            this.coolRate.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.coolRate.ForeColor = System.Drawing.Color.Navy;
            this.coolRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.coolRate, "coolRate");
            this.coolRate.Name = "coolRate";
            this.coolRate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.coolRate.Offline = false;
            this.coolRate.TabIndex = 29;
            this.coolRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.coolRate.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.FieldLabel;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.TabIndex = 28;
            this.consoleLabel3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel3.WordWrap = false;
            // 
            // passCoolRateCriteria
            // 
            this.passCoolRateCriteria.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.passCoolRateCriteria.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.passCoolRateCriteria.ConsoleFontStyle = ElveZa.FontStyleType.SubLabel;
            this.passCoolRateCriteria.DecimalPlaces = -1;
            this.passCoolRateCriteria.Exclusive = false;
            this.passCoolRateCriteria.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.passCoolRateCriteria.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.passCoolRateCriteria.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.passCoolRateCriteria, "passCoolRateCriteria");
            this.passCoolRateCriteria.Name = "passCoolRateCriteria";
            this.passCoolRateCriteria.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.passCoolRateCriteria.Offline = false;
            this.passCoolRateCriteria.TabIndex = 27;
            this.passCoolRateCriteria.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.passCoolRateCriteria.WordWrap = false;
            // 
            // ambient
            // 
            this.ambient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ambient.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.ambient.ConsoleFontStyle = ElveZa.FontStyleType.LabelValue;
            this.ambient.DecimalPlaces = -1;
            this.ambient.Exclusive = false;
            this.ambient.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.ambient.ForeColor = System.Drawing.Color.Navy;
            this.ambient.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.ambient, "ambient");
            this.ambient.Name = "ambient";
            this.ambient.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.ambient.Offline = false;
            this.ambient.TabIndex = 26;
            this.ambient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ambient.WordWrap = false;
            // 
            // volumeUnits
            // 
            this.volumeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.volumeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.volumeUnits.ConsoleFontStyle = ElveZa.FontStyleType.FieldLabel;
            this.volumeUnits.DecimalPlaces = -1;
            this.volumeUnits.Exclusive = false;
            this.volumeUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.volumeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.volumeUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.volumeUnits, "volumeUnits");
            this.volumeUnits.Name = "volumeUnits";
            this.volumeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.volumeUnits.Offline = false;
            this.volumeUnits.TabIndex = 25;
            this.volumeUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.volumeUnits.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.DataLabel;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 0;
            this.consoleLabel2.WordWrap = false;
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.DataLabel;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            this.consoleLabel7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.consoleLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.TabIndex = 24;
            this.consoleLabel7.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.consoleLabel7.WordWrap = false;
            // 
            // testPassed
            // 
            this.testPassed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.testPassed.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.testPassed.ConsoleFontStyle = ElveZa.FontStyleType.LabelValue;
            this.testPassed.DecimalPlaces = -1;
            this.testPassed.Exclusive = false;
            this.testPassed.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.testPassed.ForeColor = System.Drawing.Color.Navy;
            this.testPassed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.testPassed, "testPassed");
            this.testPassed.Name = "testPassed";
            this.testPassed.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.testPassed.Offline = false;
            this.testPassed.TabIndex = 23;
            this.testPassed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.testPassed.WordWrap = false;
            // 
            // ambientTemp
            // 
            this.ambientTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ambientTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.ambientTemp.ConsoleFontStyle = ElveZa.FontStyleType.SubLabel;
            this.ambientTemp.DecimalPlaces = -1;
            this.ambientTemp.Exclusive = false;
            this.ambientTemp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ambientTemp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.ambientTemp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.ambientTemp, "ambientTemp");
            this.ambientTemp.Name = "ambientTemp";
            this.ambientTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.ambientTemp.Offline = false;
            this.ambientTemp.TabIndex = 21;
            this.ambientTemp.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.ambientTemp.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Flat;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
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
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradiant;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.LabelValue;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            this.functionState.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.functionState.Offline = false;
            this.functionState.TabIndex = 23;
            this.functionState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.functionState.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Flat;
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
            this.resultsButton.TabIndex = 24;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Flat;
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
            this.helpButton.TabIndex = 252;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // ServiceCompartmentTemperatureTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(488, 158);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.functionState);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.startStopButton);
            this.Name = "ServiceCompartmentTemperatureTestForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.ServiceCompTempTest_Deactivate);
            this.Activated += new System.EventHandler(this.ServiceCompTempTest_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.heatSinkCoolRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heatSinkCoolingRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempDrop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleCompTempDrop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coolRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passCoolRateCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testPassed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #region XML ->Text
        /// <summary>
        /// Takes a XmlData-Result String as input and returns a Text String
        /// </summary>
        /// <returns>Text String</returns>
        public static string XmlToText(string xmlIn)
        {
            // Builds a plain-text report in which each resource format string takes one value as
            // {0}, one line per result. Any failure, such as bad XML, a missing element or a bad
            // format string, is logged and the input is returned unchanged.
            string testName;
            string ret;
            try
            {
                testName = Resources.GetString("HeaterCoolerServDiagTest");

                XmlDocument root = new XmlDocument();
                // With no resolver, external references in the XML are not fetched while loading.
                root.XmlResolver = null;
                root.LoadXml(xmlIn);
                XmlNode resultsRoot = root.DocumentElement;

                StringBuilder outData = new StringBuilder();
                // The order of the AppendFormat calls sets the order of lines in the report.
                outData.AppendFormat(Resources.GetString("SMTest_Results"), testName);

                string testPass;
                // Uses the same exact "true" test as DisplayResults, so the screen and the
                // printout agree.
                if (resultsRoot["Pass"].InnerText == "true")
                    testPass = Resources.GetString("Passed");
                else
                    testPass = Resources.GetString("Failed");

                outData.AppendFormat(Resources.GetString("SMCal_Test"), testPass);
                outData.AppendFormat(Resources.GetString("SMHeaterCoolerServDiagTest_AmbientTemp"), resultsRoot["AmbientDegC"].InnerText);
                outData.AppendFormat(Resources.GetString("SMHeaterCoolerServDiagTes_CoolRateCriteria"), resultsRoot["PassCoolRateCriteriaDegCpMin"].InnerText);
                outData.AppendFormat(Resources.GetString("SMHeaterCoolerServDiagTes_TempDrop"), resultsRoot["SampleCompTempDropDegC"].InnerText);
                outData.AppendFormat(Resources.GetString("SMHeaterCoolerServDiagTes_HeatSinkCoolRate"), resultsRoot["HeatSinkCoolingRateDegCpMin"].InnerText);

                ret = outData.ToString();
            }
            catch (Exception xerr)
            {
                TraceLog.WriteException(xerr);
                // Falling back to the input keeps printing possible even when parsing fails.
                ret = xmlIn;
            }
            return ret;
        }
        #endregion XML -> Text
        /// <summary>
        /// When results are not already being shown, simulates a click on the results button so
        /// they open as soon as they are available.
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            if (!bShowResults)
                resultsButton_Click(this, new EventArgs());
        }

        #endregion Methods
    }
}
