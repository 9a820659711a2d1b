/*
 * Runs the static sample-syringe test on an autosampler reached through IRemoteSM and shows its
 * results in a fixed-size dialog built on DiagDialogBaseClass. The constructor labels eight result
 * rows and hands the start, close and results buttons, state label, counter and results panel to
 * inherited properties. The class overrides the base hooks Start, GetStatusAndData, GetResults,
 * DisplayResults, ClearResults and InstrumentAbort. Results arrive as XML: DisplayResults writes
 * them into the list and keeps the XML, so printButton_Click can turn it into text with XmlToText.
 * Activation swaps in this dialog's F1 help, and deactivation restores the earlier one.
 */
using Microsoft.Samples;
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Hidden from COM. Each ResultValue member indexes one row of resultList, so the enum and the
    /// eight designer-built rows must stay in step.
    /// </summary>
    [ComVisible(false)]
    public class SMSampSyrStaticTest : DiagDialogBaseClass
    {
        #region Declaration
        private IContainer components;
        private ConsoleButton startStopButton;
        private Talrelor.Controls.CounterControl runtimeCounter;
        /// <summary>
        /// Remote autosampler interface. It is set only by the second constructor and stays null
        /// when the parameterless one is used.
        /// </summary>
        private ElveZa.Remote.IRemoteSM iRemoteSM = null;
        private ConsoleLabel label15;
        /// <summary>
        /// Row indexes into resultList in display order: Passed is row 0 and AveragePressureLeak is
        /// row 7. MaxResult (8) is the row count used by ClearResults, not a row.
        /// </summary>
        private enum ResultValue
        {
            Passed,
            TestPressure,
            CompressedVolume,
            DecompressedVolume,
            StartPressure,
            EndPressure,
            PressureChange,
            AveragePressureLeak,
            MaxResult
        };
        /// <summary>
        /// Chooses the value column in SetResultText: Leak writes subitem 1 and Vacuum writes
        /// subitem 2. Only Leak is used here.
        /// </summary>
        private enum Test { Leak, Vacuum };

        /// <summary>
        /// Localized yes and no texts for the Passed row, read once in the constructor.
        /// </summary>
        private string YES;
        private string NO;
        private ConsoleButton closeButton;
        private ConsolePanel resultsPanel;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel functionState;
        private ConsoleLabel consoleLabel114;
        private ConsoleButton printButton;
        private ConsoleButton resultsButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        private ConsoleLabel consoleLabel19;
        private ConsoleListView resultList;
        private const int width = 504;
        private System.Windows.Forms.ColumnHeader label;
        private System.Windows.Forms.ColumnHeader weakValue;
        private System.Windows.Forms.ColumnHeader strongValue;
        private System.Windows.Forms.ColumnHeader units;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        /// <summary>
        /// OuterXml of the last results shown; printButton_Click prints from it.
        /// </summary>
        private string xmlResult;
        private ConsoleButton helpButton;
        /// <summary>
        /// Help ID that was active before this dialog took focus. It is saved on activation and
        /// restored on deactivation.
        /// </summary>
        private string filename, keyword, chmfilename;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the controls only. No instrument is attached, the rows stay empty, and errors are
        /// logged rather than thrown.
        /// </summary>
        public SMSampSyrStaticTest()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception err)
            {
                TraceLog.WriteException(err);
            }
        }

        /// <summary>
        /// Builds the dialog for the given autosampler: it fills the row labels and units, then
        /// hands its controls to the inherited properties. Any exception is logged, so the dialog
        /// can come back only partly set up.
        /// </summary>
        public SMSampSyrStaticTest(ElveZa.Remote.IRemoteSM iRemote)
        {
            try
            {
                InitializeComponent();
              
                // The counter shows run time in minutes.
                this.runtimeCounter.Units = Resources.GetString("Units_Minutes");

                iRemoteSM = iRemote;
                YES = Resources.GetICSEnumeration("gBoolean", "BooleanYes_1A");
                NO = Resources.GetICSEnumeration("gBoolean", "BooleanNo_0A");
                // Configure the result labels.
                SetResultLabel(ResultValue.Passed, Resources.GetString("ResultLabel_Passed"));
                SetResultLabel(ResultValue.TestPressure, Resources.GetString("ResultLabel_TestPressure"));
                SetResultLabel(ResultValue.CompressedVolume, Resources.GetString("ResultLabel_CompressedVolume"));
                SetResultLabel(ResultValue.DecompressedVolume, Resources.GetString("ResultLabel_DecompressedVolume"));
                SetResultLabel(ResultValue.StartPressure, Resources.GetString("ResultLabel_StartPressure"));
                SetResultLabel(ResultValue.EndPressure, Resources.GetString("ResultLabel_EndPressure"));
                SetResultLabel(ResultValue.PressureChange, Resources.GetString("ResultLabel_PressureChange"));
                SetResultLabel(ResultValue.AveragePressureLeak, Resources.GetString("ResultLabel_AveragePressureLeak"));

                // Configure the unit labels.
                SetUnitsText(ResultValue.TestPressure, Globals.PressureUnits);
                SetUnitsText(ResultValue.CompressedVolume, Resources.GetString("ResultUnits_uL"));
                SetUnitsText(ResultValue.DecompressedVolume, Resources.GetString("ResultUnits_uL"));
                SetUnitsText(ResultValue.StartPressure, Globals.PressureUnits);
                SetUnitsText(ResultValue.EndPressure, Globals.PressureUnits);
                SetUnitsText(ResultValue.PressureChange, Globals.PressureUnits);
                // The leak-rate unit is the pressure unit joined, with no separator, to the
                // per-second resource string.
                SetUnitsText(ResultValue.AveragePressureLeak, Globals.PressureUnits + Resources.GetString("SM_PerSecond"));

          
                // Hands this form's controls and names to the inherited properties. An exception
                // in the label setup above skips these assignments.
                StartStopButton = startStopButton;
                CloseButton = closeButton;



                FunctionStateLabel = functionState;
                RuntimeCounter = runtimeCounter;
                BottomControl = resultsPanel;
                ResultsButton = resultsButton;
                FunctionNameToLog = Resources.GetString("StatSampSyrLog");
                FunctionName = Resources.GetICSEnumeration("tFunction", "Fid_StaticSampleSyringeTest_1016");
                // iRemote is dereferenced last: a null one or an unreachable instrument throws
                // here, and the failure is logged.
                InstrIdentifier = iRemoteSM.AutosamplerName;

            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: a top panel holds the buttons, state label and run-time counter.
        /// A results panel holds a header-less list with eight pre-made rows of three subitems
        /// each, which SetResultLabel, SetResultText and SetUnitsText later fill by index. The
        /// print button starts disabled and the help button hidden, and closeButton doubles as the
        /// form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSampSyrStaticTest));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F))}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F))}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F))}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F))}, -1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F))}, -1);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F))}, -1);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F))}, -1);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold)),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Navy, System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243))))), new System.Drawing.Font("Tahoma", 8.25F))}, -1);
            this.startStopButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.label15 = new ElveZa.ConsoleLabel();
            this.resultsPanel = new ElveZa.ConsolePanel();
            this.consoleLabel19 = new ElveZa.ConsoleLabel();
            this.resultList = new ElveZa.ConsoleListView();
            this.label = new System.Windows.Forms.ColumnHeader();
            this.weakValue = new System.Windows.Forms.ColumnHeader();
            this.strongValue = new System.Windows.Forms.ColumnHeader();
            this.units = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.printButton = new ElveZa.ConsoleButton();
            this.consoleLabel114 = new ElveZa.ConsoleLabel();
            this.functionState = new ElveZa.ConsoleLabel();
            this.resultsButton = new ElveZa.ConsoleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel114)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // startStopButton
            // 
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.startStopButton.Exclusive = false;
            this.startStopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.startStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startStopButton.ForeColor = System.Drawing.Color.Black;
            this.startStopButton.HasError = false;
            this.startStopButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.startStopButton, "startStopButton");
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Offline = false;
            this.startStopButton.TabIndex = 3;
            this.startStopButton.ToolTip = "";
            this.startStopButton.UseVisualStyleBackColor = false;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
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
            this.closeButton.TabIndex = 5;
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
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonPanel;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.Counter;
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
            this.runtimeCounter.TabIndex = 2;
            this.runtimeCounter.Unbounded = true;
            this.runtimeCounter.Value = 0D;
            this.runtimeCounter.WarningPoint = 90D;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label15.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonPanel;
            this.label15.ConsoleFontStyle = ElveZa.FontStyleType.Units;
            this.label15.DecimalPlaces = -1;
            this.label15.Exclusive = false;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.label15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Signed;
            this.label15.Offline = false;
            this.label15.TabIndex = 1;
            this.label15.WordWrap = false;
            // 
            // resultsPanel
            // 
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.resultsPanel.ConsoleFontStyle = ElveZa.FontStyleType.Data_Fixed;
            this.resultsPanel.Controls.Add(this.consoleLabel19);
            this.resultsPanel.Controls.Add(this.resultList);
            this.resultsPanel.Controls.Add(this.consoleLabel2);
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
            // consoleLabel19
            // 
            this.consoleLabel19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel19.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.consoleLabel19.ConsoleFontStyle = ElveZa.FontStyleType.SectionTitle;
            this.consoleLabel19.DecimalPlaces = -1;
            this.consoleLabel19.Exclusive = false;
            this.consoleLabel19.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.consoleLabel19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel19, "consoleLabel19");
            this.consoleLabel19.Name = "consoleLabel19";
            this.consoleLabel19.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Signed;
            this.consoleLabel19.Offline = false;
            this.consoleLabel19.TabIndex = 59;
            this.consoleLabel19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel19.WordWrap = false;
            // 
            // resultList
            // 
            this.resultList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.resultList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.label,
            this.weakValue,
            this.strongValue,
            this.units});
            this.resultList.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.resultList.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.resultList.DefaultCustomDraw = false;
            this.resultList.Exclusive = false;
            this.resultList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.resultList.ForeColor = System.Drawing.Color.Navy;
            this.resultList.FullyCustomHeader = false;
            this.resultList.HeaderHeight = 0;
            this.resultList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.resultList.IncreaseHeaderHeight = 0;
            listViewItem1.UseItemStyleForSubItems = false;
            listViewItem2.UseItemStyleForSubItems = false;
            listViewItem3.UseItemStyleForSubItems = false;
            listViewItem4.UseItemStyleForSubItems = false;
            listViewItem5.UseItemStyleForSubItems = false;
            listViewItem6.UseItemStyleForSubItems = false;
            listViewItem7.UseItemStyleForSubItems = false;
            listViewItem8.UseItemStyleForSubItems = false;
            this.resultList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8});
            resources.ApplyResources(this.resultList, "resultList");
            this.resultList.Name = "resultList";
            this.resultList.Offline = false;
            this.resultList.ShowScrollBars = true;
            this.resultList.SmallImageList = this.imageList1;
            this.resultList.TabIndex = 60;
            this.resultList.UseCompatibleStateImageBehavior = false;
            this.resultList.View = System.Windows.Forms.View.Details;
            this.resultList.VScrollbar = null;
            // 
            // label
            // 
            resources.ApplyResources(this.label, "label");
            this.label.Width = 150;
            // 
            // weakValue
            // 
            resources.ApplyResources(this.weakValue, "weakValue");
            this.weakValue.Width = 90;
            // 
            // strongValue
            // 
            resources.ApplyResources(this.strongValue, "strongValue");
            this.strongValue.Width = 90;
            // 
            // units
            // 
            resources.ApplyResources(this.units, "units");
            this.units.Width = 64;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(1, 18);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.SectionTitle;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Signed;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 0;
            this.consoleLabel2.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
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
            // consoleLabel114
            // 
            this.consoleLabel114.BackColor = System.Drawing.Color.GreenYellow;
            this.consoleLabel114.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.consoleLabel114.ConsoleFontStyle = ElveZa.FontStyleType.Data_Fixed;
            this.consoleLabel114.DecimalPlaces = -1;
            this.consoleLabel114.Exclusive = false;
            this.consoleLabel114.Font = new System.Drawing.Font("Courier New", 12F);
            this.consoleLabel114.ForeColor = System.Drawing.Color.Red;
            this.consoleLabel114.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel114, "consoleLabel114");
            this.consoleLabel114.Name = "consoleLabel114";
            this.consoleLabel114.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Signed;
            this.consoleLabel114.Offline = false;
            this.consoleLabel114.TabIndex = 0;
            this.consoleLabel114.WordWrap = false;
            // 
            // functionState
            // 
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonPanel;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.FunctionState;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            this.functionState.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Signed;
            this.functionState.Offline = false;
            this.functionState.TabIndex = 0;
            this.functionState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.functionState.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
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
            // panel1
            // 
            this.panel1.Controls.Add(this.helpButton);
            this.panel1.Controls.Add(this.resultsButton);
            this.panel1.Controls.Add(this.startStopButton);
            this.panel1.Controls.Add(this.functionState);
            this.panel1.Controls.Add(this.closeButton);
            this.panel1.Controls.Add(this.runtimeCounter);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 0;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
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
            // SMSampSyrStaticTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(488, 155);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SMSampSyrStaticTest";
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.SMSampSyrStaticTest_Activated);
            this.Deactivate += new System.EventHandler(this.SMSampSyrStaticTest_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel114)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// 
        protected override void Dispose(bool disposing)
        {
            // Any exception during disposal is swallowed.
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
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Blanks the Leak value column of all eight rows (0 to MaxResult-1); labels and units are
        /// left as they are.
        /// </summary>
        protected override void ClearResults()
        {
            for (int i = 0; i < (int)ResultValue.MaxResult; i++)
            {
                SetResultText((ResultValue)i, Test.Leak, "");
            }
        }

        /// <summary>
        /// Fetches the results from the instrument as one XML string and flags the output as XML.
        /// </summary>
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            iRemoteSM.GetStaticTestSampleSyrResults(out resultsXml);
            xmlResults = true;
        }

        /// <summary>
        /// Disables printing until DisplayResults shows new results and stops flow through the
        /// shared handler. Only then does it ask the instrument to start the test, returning its
        /// success flag.
        /// </summary>
        protected override bool Start()
        {
            printButton.Enabled = false;
            Globals.StopFlow_click(null, null);
            return (iRemoteSM.StaticTestSampleSyr());          
        }

        /// <summary>
        /// Aborts by resetting the autosampler.
        /// </summary>
        protected override void InstrumentAbort()
        {
            this.iRemoteSM.ResetAutosampler();
        }

        /// <summary>
        /// Copies the result XML into the list. Pressures pass through LocalizePressure, while
        /// volumes are shown as received. A missing element makes the indexer return null, and the
        /// InnerText read then throws.
        /// </summary>
        protected override void DisplayResults(XmlNode resultsRoot)
        {
            xmlResult = resultsRoot.OuterXml;
            // Passed shows YES only when PressFinished is exactly the text true, compared
            // case-sensitively; anything else shows NO.
            if (resultsRoot["PressFinished"].InnerText == "true")
                SetResultText(ResultValue.Passed, Test.Leak, YES);
            else
                SetResultText(ResultValue.Passed, Test.Leak, NO);
            SetResultText(ResultValue.TestPressure, Test.Leak, Globals.LocalizePressure(resultsRoot["TestPressPsi"].InnerText));
            SetResultText(ResultValue.CompressedVolume, Test.Leak, resultsRoot["CompressVolUl"].InnerText);
            SetResultText(ResultValue.DecompressedVolume, Test.Leak, resultsRoot["DecompressVolUl"].InnerText);
            SetResultText(ResultValue.StartPressure, Test.Leak, Globals.LocalizePressure(resultsRoot["StarPressPsi"].InnerText));
            SetResultText(ResultValue.EndPressure, Test.Leak, Globals.LocalizePressure(resultsRoot["EndPressPsi"].InnerText));
            SetResultText(ResultValue.PressureChange, Test.Leak, Globals.LocalizePressure(resultsRoot["DeltaPressPsi"].InnerText));
            SetResultText(ResultValue.AveragePressureLeak, Test.Leak, Globals.LocalizePressure(resultsRoot["AvrLeakPsiSec"].InnerText));
            // Printing is allowed only once xmlResult holds these results.
            printButton.Enabled = true;
        }

        /// <summary>
        /// Returns a queue holding one item: the autosampler status XML, read at call time.
        /// </summary>
        protected override Queue GetStatusAndData()
        {
            Queue commandQueue = new Queue();
            commandQueue.Enqueue(iRemoteSM.AutosamplerStatusXml);
            return commandQueue;
        }

        /// <summary>
        /// Prints the text form of the last results. If conversion fails, XmlToText hands back the
        /// raw XML, which is printed instead.
        /// </summary>
        private void printButton_Click(object sender, System.EventArgs e)
        {
            string text = XmlToText(xmlResult);
            this.Print(text);
        }

        #endregion

        #region Events
        /// <summary>
        /// Saves the help ID in effect before this dialog, then points F1 help at this dialog's
        /// leak-test topic. This must run before Deactivate, which restores the saved fields.
        /// </summary>
        private void SMSampSyrStaticTest_Activated(object sender, System.EventArgs e)
        {
            F1HelpFilter.GetHelpID(ref filename ,ref keyword, ref chmfilename);           
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_LeakTests");
        }

        private void SMSampSyrStaticTest_Deactivate(object sender, System.EventArgs e)
        {
            // Restores the help ID saved on activation.
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        }
        #endregion

        #region Xml Helper Functions
        /// <summary>
        /// Turns a results XML string into printable text using localized format strings, in the
        /// same row order as DisplayResults. Pressure lines get the current pressure units as a
        /// second format argument. On any failure, such as malformed XML or a missing element, the
        /// exception is logged and the input string is returned unchanged.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                string function = Resources.GetString("SMSampSyrStaticLeak_STATSAMPSYR");
                string logFunction = Resources.GetString("SMSampSyrStaticLeak_STATSAMPSYRLOG");
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlIn);
                XmlNode resultsRoot = xmlDoc.DocumentElement;
                StringBuilder resultsText = new StringBuilder();
                string units = Globals.PressureUnits;
                resultsText.AppendFormat(Resources.GetString("SMTest_Results"), logFunction);
                resultsText.Append(Resources.GetString("SM_PressureTest"));
                resultsText.Append(Resources.GetString("SM_Test"));
                // As in DisplayResults, only the exact text true counts as passed.
                if (resultsRoot["PressFinished"].InnerText == "true")
                    resultsText.AppendFormat(Resources.GetString("SMSampSyrStaticTest_ResultFormat"), Resources.GetString("Passed"));
                else
                    resultsText.AppendFormat(Resources.GetString("SMSampSyrStaticTest_ResultFormat"), Resources.GetString("Failed"));
                resultsText.AppendFormat(Resources.GetString("SM_Test_Pressure"), Globals.LocalizePressure(resultsRoot["TestPressPsi"].InnerText), units);
                resultsText.AppendFormat(Resources.GetString("SMSampSyrStaticLeak_CompressedVolume"), resultsRoot["CompressVolUl"].InnerText);
                resultsText.AppendFormat(Resources.GetString("SMSampSyrStaticLeak_DecompressedVolume"), resultsRoot["DecompressVolUl"].InnerText);
                resultsText.AppendFormat(Resources.GetString("SMSampSyrStaticLeak_StartPressure"), Globals.LocalizePressure(resultsRoot["StarPressPsi"].InnerText), units);
                resultsText.AppendFormat(Resources.GetString("SMSampSyrStaticLeak_EndPressure"), Globals.LocalizePressure(resultsRoot["EndPressPsi"].InnerText), units);
                resultsText.AppendFormat(Resources.GetString("SMSampSyrStaticLeak_PressureChange"), Globals.LocalizePressure(resultsRoot["DeltaPressPsi"].InnerText), units);
                resultsText.AppendFormat(Resources.GetString("SMSampSyrStaticLeak_AvgPressureLeak"), Globals.LocalizePressure(resultsRoot["AvrLeakPsiSec"].InnerText), units);
                return resultsText.ToString();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }

            return xmlIn;
        }
        #endregion

        #region Update GUI
        /// <summary>
        /// Writes a value cell, taking the row from the enum and using subitem 1 for Leak or 2 for
        /// Vacuum. For example, (EndPressure, Leak) writes row 5, subitem 1.
        /// </summary>
        private void SetResultText(ResultValue r, Test t, string text)
        {
            int column = 1;
            if (t == Test.Vacuum)
            {
                column = 2;
            }
            resultList.Items[(int)r].SubItems[column].Text = text;
        }

        /// <summary>
        /// Writes subitem 0, the row label.
        /// </summary>
        private void SetResultLabel(ResultValue r, string text)
        {
            resultList.Items[(int)r].SubItems[0].Text = text;
        }

        /// <summary>
        /// Writes subitem 2 of the row, the last of the three subitems each row was built with.
        /// </summary>
        private void SetUnitsText(ResultValue r, string text)
        {
            resultList.Items[(int)r].SubItems[2].Text = text;
        }
        #endregion

        /// <summary>
        /// When results arrive and are not already showing, runs the inherited results-button
        /// handler to open them.
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            if (!bShowResults)
                resultsButton_Click(this, new EventArgs());
        }
        /// <summary>
        /// Shows context help for the current help ID; the button is created hidden.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }
    }
}
