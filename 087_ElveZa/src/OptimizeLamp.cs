/*
 * A dialog that runs a lamp optimization test on a remote instrument through IRemoteRI and shows
 * the outcome. It overrides the hooks of DiagDialogBaseClass. Start begins the run,
 * GetStatusAndData hands back the instrument's status XML, and GetResults fetches the results XML,
 * which DisplayResults parses into labels. DisplayResults keeps the raw XML in xmlResult so the
 * Print button can turn it into text with XmlToText. Activating the dialog sets its own F1 help
 * topic, and deactivating it restores the topic that was saved.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using ElveZa.Remote;
using ElveZa;						// Needed by AcquityResources

namespace ElveZa
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class OptimizeLamp : DiagDialogBaseClass
	{
		/// <summary>
		/// Localized pass and fail text. Only the constructor that takes IRemoteRI sets these, so
		/// they stay null after the parameterless one.
		/// </summary>
		private string PASSED;
		private string FAILED;

		private ElveZa.Remote.IRemoteRI iRemoteRI	= null;
		private ElveZa.ConsoleButton startStopButton;
		private ElveZa.ConsoleButton closeButton;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private ElveZa.ConsoleLabel label15;
		private ElveZa.ConsoleLabel functionState;
		private ElveZa.ConsolePanel resultsPanel;
		private ElveZa.ConsoleLabel ABox;
		private ElveZa.ConsoleLabel BBox;
		private ElveZa.ConsoleLabel BLabel;
		private ElveZa.ConsoleLabel ALabel;
		private ElveZa.ConsoleLabel currentLabel;
		private ElveZa.ConsoleLabel currentBox;
		private ElveZa.ConsoleLabel currentUnits;
		private ElveZa.ConsoleLabel gainUnits;
		private ElveZa.ConsoleLabel gainLabel;
		private ElveZa.ConsoleLabel gainBox;
		private ElveZa.ConsoleLabel testResultsLabel;
		private ElveZa.ConsoleLabel passFailLabel;
		private ElveZa.ConsoleLabel passFailBox;
		private ElveZa.ConsoleButton printButton;
		private ElveZa.ConsoleButton resultsButton;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	    private IdentityInfo identityInfo = Identity.Info();

		string	xmlResult;
		string	helpFilename;
		string	helpKeyword;

		/// <summary>
		/// Builds the controls only. iRemoteRI stays null, so Start, GetResults, InstrumentAbort
		/// and GetStatusAndData need the constructor that takes an IRemoteRI.
		/// </summary>
		public OptimizeLamp()
		{
            //
            // This constructor is required by the Form Designer
            //
            try
            {
			    //
			    // Required for Windows Form Designer support
			    //
			    InitializeComponent();
            }
            catch (System.Exception ex)
            {
                TraceLog.WriteException(ex);
            }
		}

		public OptimizeLamp( IRemoteRI iRemote )
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// The failure detail controls stay hidden until DisplayResults sees a failed
				// result.
				ConfigFailInfoControls(false);
				runtimeCounter.Units	= Resources.GetString("Units_Minutes");
				// The leading space keeps the unit text apart from the number shown in the box.
				currentBox.Units		= " " + Resources.GetString("RI_LampCurrentUnits");
				PASSED					= Resources.GetString("RITest_Passed");
				FAILED					= Resources.GetString("RITest_Failed");

				iRemoteRI					= iRemote;
				// Passes this dialog's controls to the base class properties, which take them by
				// role.
				StartStopButton				= startStopButton;
				CloseButton					= closeButton;
				FunctionStateLabel			= functionState;
				RuntimeCounter				= runtimeCounter;
				BottomControl				= resultsPanel;
				ResultsButton				= resultsButton;
				// Any exception in this block is caught and discarded, so a failure here skips
				// every assignment after it.
				InstrIdentifier				= iRemoteRI.RIName;
				FunctionNameToLog			= Resources.GetString("RIOptimizeLamp_FunctionName");
				FunctionName				= AcquityResources.GetICSEnumeration(null, "tFunction", "Fid_OptimizeLamp_1002");
			}
			catch (System.Exception)
			{
			}
		}

		#region	Designer generated code
    /// <summary>
    /// Required method for Win32 Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizeLamp));
      this.startStopButton = new ElveZa.ConsoleButton();
      this.closeButton = new ElveZa.ConsoleButton();
      this.runtimeCounter = new Talrelor.Controls.CounterControl();
      this.label15 = new ElveZa.ConsoleLabel();
      this.resultsPanel = new ElveZa.ConsolePanel();
      this.BBox = new ElveZa.ConsoleLabel();
      this.BLabel = new ElveZa.ConsoleLabel();
      this.passFailLabel = new ElveZa.ConsoleLabel();
      this.passFailBox = new ElveZa.ConsoleLabel();
      this.gainUnits = new ElveZa.ConsoleLabel();
      this.currentBox = new ElveZa.ConsoleLabel();
      this.ABox = new ElveZa.ConsoleLabel();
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
      this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveStyle;
      this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.NotSet;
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
      this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveStyle;
      this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.NotSet;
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
      this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
      this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveLine;
      this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.DefaultWithUnderline;
      this.runtimeCounter.CounterHeight = 20;
      this.runtimeCounter.CounterY = 1;
      this.runtimeCounter.DecimalPlaces = 1;
      this.runtimeCounter.EnableThumbDragging = true;
      this.runtimeCounter.EnableWarningPoint = false;
      this.runtimeCounter.Exclusive = false;
      this.runtimeCounter.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
      this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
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
      this.runtimeCounter.TabIndex = 5;
      this.runtimeCounter.Text = null;
      this.runtimeCounter.Unbounded = true;
      this.runtimeCounter.Units = "min";
      this.runtimeCounter.Value = 0;
      this.runtimeCounter.WarningPoint = 90;
      // 
      // label15
      // 
      this.label15.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.label15.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveLine;
      this.label15.ConsoleFontStyle = ElveZa.FontStyleType.DefaultStyle;
      this.label15.DecimalPlaces = -1;
      this.label15.Exclusive = false;
      this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.label15.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
      this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.label15, "label15");
      this.label15.Name = "label15";
      this.label15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.label15.Offline = false;
      this.label15.TabIndex = 6;
      this.label15.WordWrap = false;
      // 
      // resultsPanel
      // 
      this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.resultsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.resultsPanel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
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
      this.BBox.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.BBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.BBox.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
      this.BBox.DecimalPlaces = 0;
      this.BBox.Exclusive = false;
      this.BBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
      this.BBox.ForeColor = System.Drawing.Color.Navy;
      this.BBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.BBox, "BBox");
      this.BBox.Name = "BBox";
      this.BBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.US;
      this.BBox.Offline = false;
      this.BBox.TabIndex = 52;
      this.BBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.BBox.WordWrap = false;
      // 
      // BLabel
      // 
      this.BLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.BLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.BLabel.ConsoleFontStyle = ElveZa.FontStyleType.DefaultStyle;
      this.BLabel.DecimalPlaces = -1;
      this.BLabel.Exclusive = false;
      this.BLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.BLabel.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
      this.BLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.BLabel, "BLabel");
      this.BLabel.Name = "BLabel";
      this.BLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.BLabel.Offline = false;
      this.BLabel.TabIndex = 51;
      this.BLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.BLabel.WordWrap = false;
      // 
      // passFailLabel
      // 
      this.passFailLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.passFailLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.passFailLabel.ConsoleFontStyle = ElveZa.FontStyleType.DefaultStyle;
      this.passFailLabel.DecimalPlaces = -1;
      this.passFailLabel.Exclusive = false;
      this.passFailLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.passFailLabel.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
      this.passFailLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.passFailLabel, "passFailLabel");
      this.passFailLabel.Name = "passFailLabel";
      this.passFailLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.passFailLabel.Offline = false;
      this.passFailLabel.TabIndex = 50;
      this.passFailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.passFailLabel.WordWrap = false;
      // 
      // passFailBox
      // 
      this.passFailBox.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.passFailBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.passFailBox.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
      this.passFailBox.DecimalPlaces = -1;
      this.passFailBox.Exclusive = false;
      this.passFailBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
      this.passFailBox.ForeColor = System.Drawing.Color.Navy;
      this.passFailBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.passFailBox, "passFailBox");
      this.passFailBox.Name = "passFailBox";
      this.passFailBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.passFailBox.Offline = false;
      this.passFailBox.TabIndex = 49;
      this.passFailBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.passFailBox.WordWrap = false;
      // 
      // gainUnits
      // 
      this.gainUnits.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.gainUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.gainUnits.ConsoleFontStyle = ElveZa.FontStyleType.DefaultStyle;
      this.gainUnits.DecimalPlaces = -1;
      this.gainUnits.Exclusive = false;
      this.gainUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.gainUnits.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
      this.gainUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.gainUnits, "gainUnits");
      this.gainUnits.Name = "gainUnits";
      this.gainUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.gainUnits.Offline = false;
      this.gainUnits.TabIndex = 45;
      this.gainUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.gainUnits.Visible = false;
      this.gainUnits.WordWrap = false;
      // 
      // currentBox
      // 
      this.currentBox.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.currentBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.currentBox.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
      this.currentBox.DecimalPlaces = 1;
      this.currentBox.Exclusive = false;
      this.currentBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
      this.currentBox.ForeColor = System.Drawing.Color.Navy;
      this.currentBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.currentBox, "currentBox");
      this.currentBox.Name = "currentBox";
      this.currentBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.currentBox.Offline = false;
      this.currentBox.TabIndex = 32;
      this.currentBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.currentBox.WordWrap = false;
      // 
      // ABox
      // 
      this.ABox.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.ABox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.ABox.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
      this.ABox.DecimalPlaces = 0;
      this.ABox.Exclusive = false;
      this.ABox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
      this.ABox.ForeColor = System.Drawing.Color.Navy;
      this.ABox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.ABox, "ABox");
      this.ABox.Name = "ABox";
      this.ABox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.US;
      this.ABox.Offline = false;
      this.ABox.TabIndex = 31;
      this.ABox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ABox.WordWrap = false;
      // 
      // gainBox
      // 
      this.gainBox.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.gainBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.gainBox.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
      this.gainBox.DecimalPlaces = 0;
      this.gainBox.Exclusive = false;
      this.gainBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
      this.gainBox.ForeColor = System.Drawing.Color.Navy;
      this.gainBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.gainBox, "gainBox");
      this.gainBox.Name = "gainBox";
      this.gainBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.gainBox.Offline = false;
      this.gainBox.TabIndex = 30;
      this.gainBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.gainBox.WordWrap = false;
      // 
      // currentLabel
      // 
      this.currentLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.currentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.currentLabel.ConsoleFontStyle = ElveZa.FontStyleType.DefaultStyle;
      this.currentLabel.DecimalPlaces = -1;
      this.currentLabel.Exclusive = false;
      this.currentLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.currentLabel.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
      this.currentLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.currentLabel, "currentLabel");
      this.currentLabel.Name = "currentLabel";
      this.currentLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.currentLabel.Offline = false;
      this.currentLabel.TabIndex = 20;
      this.currentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.currentLabel.WordWrap = false;
      // 
      // ALabel
      // 
      this.ALabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.ALabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.ALabel.ConsoleFontStyle = ElveZa.FontStyleType.DefaultStyle;
      this.ALabel.DecimalPlaces = -1;
      this.ALabel.Exclusive = false;
      this.ALabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.ALabel.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
      this.ALabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.ALabel, "ALabel");
      this.ALabel.Name = "ALabel";
      this.ALabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.ALabel.Offline = false;
      this.ALabel.TabIndex = 19;
      this.ALabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ALabel.WordWrap = false;
      // 
      // gainLabel
      // 
      this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.gainLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.gainLabel.ConsoleFontStyle = ElveZa.FontStyleType.DefaultStyle;
      this.gainLabel.DecimalPlaces = -1;
      this.gainLabel.Exclusive = false;
      this.gainLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.gainLabel.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
      this.gainLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.gainLabel, "gainLabel");
      this.gainLabel.Name = "gainLabel";
      this.gainLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.gainLabel.Offline = false;
      this.gainLabel.TabIndex = 11;
      this.gainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.gainLabel.WordWrap = false;
      // 
      // currentUnits
      // 
      this.currentUnits.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.currentUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.currentUnits.ConsoleFontStyle = ElveZa.FontStyleType.DefaultStyle;
      this.currentUnits.DecimalPlaces = -1;
      this.currentUnits.Exclusive = false;
      this.currentUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.currentUnits.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
      this.currentUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.currentUnits, "currentUnits");
      this.currentUnits.Name = "currentUnits";
      this.currentUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.currentUnits.Offline = false;
      this.currentUnits.TabIndex = 17;
      this.currentUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.currentUnits.Visible = false;
      this.currentUnits.WordWrap = false;
      // 
      // testResultsLabel
      // 
      this.testResultsLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.testResultsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveTransparent;
      this.testResultsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Underline;
      this.testResultsLabel.DecimalPlaces = -1;
      this.testResultsLabel.Exclusive = false;
      this.testResultsLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.testResultsLabel.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
      this.testResultsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.testResultsLabel, "testResultsLabel");
      this.testResultsLabel.Name = "testResultsLabel";
      this.testResultsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.testResultsLabel.Offline = false;
      this.testResultsLabel.TabIndex = 0;
      this.testResultsLabel.WordWrap = false;
      // 
      // printButton
      // 
      this.printButton.BackColor = System.Drawing.Color.GreenYellow;
      this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveStyle;
      this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.NotSet;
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
      this.functionState.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveLine;
      this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.UnderlineAndBold;
      this.functionState.DecimalPlaces = -1;
      this.functionState.Exclusive = false;
      this.functionState.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.functionState.ForeColor = System.Drawing.Color.Navy;
      this.functionState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.functionState, "functionState");
      this.functionState.Name = "functionState";
      this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.HandleNA;
      this.functionState.Offline = false;
      this.functionState.TabIndex = 23;
      this.functionState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.functionState.WordWrap = false;
      // 
      // resultsButton
      // 
      this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
      this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ExclusiveStyle;
      this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.NotSet;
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
      this.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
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
		#endregion	//Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Exceptions during disposal are caught and ignored.
			try
			{
				if( disposing )
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (System.Exception)
			{}
		}

 		#region	Test Specific Functions

		protected override void ClearResults()
		{
			passFailBox.Text     = "";
			gainBox.Text         = "";
			ABox.Text            = "";
			currentBox.Text      = "";
		}

		/// <summary>
		/// The results from GetOptimizeLampResults are always reported as XML.
		/// </summary>
		protected override void GetResults( out string resultsXml, out bool xmlResults)
		{
			iRemoteRI.GetOptimizeLampResults(out resultsXml);

			xmlResults = true;
		}

		protected override bool Start()
		{
			// Printing is off while a run is in progress; DisplayResults turns it back on.
			printButton.Enabled = false;
			return( iRemoteRI.OptimizeLamp() );
		}

		protected override void InstrumentAbort()
		{
			iRemoteRI.ResetRI();
		}

		/// <summary>
		/// If TryParse fails, on text that is not a number or is outside the Int32 range, value
		/// stays 0 and the result is "0". Under an en-US culture, "1234567" becomes "1,234,567".
		/// </summary>
		protected static string ReformatIntStringWithSeparators(string number)
		{
			int value=0;
			Int32.TryParse(number, out value);

			return(string.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", value));
		}

		/// <summary>
		/// Shows or hides the gain, A, B and current details together, including currentUnits,
		/// which the designer starts as hidden.
		/// </summary>
		protected void ConfigFailInfoControls(bool enable)
		{
			gainLabel.Visible					= enable;
			gainBox.Visible						= enable;
			ALabel.Visible						= enable;
			ABox.Visible						= enable;
			BLabel.Visible						= enable;
			BBox.Visible						= enable;
			currentLabel.Visible				= enable;
			currentBox.Visible					= enable;
			currentUnits.Visible				= enable;
		}

		/// <summary>
		/// The root must have TestFinished, Gain, A, B and Current child elements; if one is
		/// missing, the indexer returns null and reading InnerText throws. The test passes only
		/// when TestFinished is exactly "true", and the details are shown only when it fails.
		/// </summary>
		protected override void DisplayResults( XmlNode resultsRoot )
		{
			// Saved so printButton_Click can print the same result later.
			xmlResult = resultsRoot.OuterXml;
			bool testPassed = true;;
			if(resultsRoot["TestFinished"].InnerText == "true")
				passFailBox.Text = PASSED;
			else
			{
				testPassed = false;
				passFailBox.Text = FAILED;
			}
			ConfigFailInfoControls(!testPassed);

			gainBox.Text        = resultsRoot["Gain"].InnerText;
			StringBuilder s = new StringBuilder();
			// A and B get group separators and the counts unit, so "12345" shows as "12,345"
			// followed by a space and the unit text.
			s.Append(ReformatIntStringWithSeparators(resultsRoot["A"].InnerText));
			s.Append(" ");
			s.Append(Resources.GetString("UnitsCounts"));
			ABox.Text			= s.ToString();
			s = new StringBuilder();
			s.Append(ReformatIntStringWithSeparators(resultsRoot["B"].InnerText));
			s.Append(" ");
			s.Append(Resources.GetString("UnitsCounts"));
			BBox.Text			= s.ToString();
			currentBox.Text     = resultsRoot["Current"].InnerText;

			printButton.Enabled	= true;
		}

		protected override Queue GetStatusAndData()
		{
			// The queue holds one status XML snapshot for each call.
			Queue fifoQueue = new Queue();
			fifoQueue.Enqueue(iRemoteRI.StatusXml);
			return( fifoQueue );
		}
		private void printButton_Click(object sender, System.EventArgs e)
		{
			// The button is enabled only at the end of DisplayResults, so xmlResult holds the last
			// displayed result.
			string text = XmlToText(xmlResult);
			Print(text);	
		}

		/// <summary>
		/// Converts the OptimizeLamp test results XML to plain text.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			try
			{
				string moduleFunctionTitle = Resources.GetString("RIOptimizeLamp_FunctionName");
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, loading the XML never fetches external entities or DTDs.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(xmlIn);
				XmlNode root = xmlDoc.DocumentElement;

				StringBuilder s = new StringBuilder();
				int A = 0;
				int B = 0;
				// A or B that cannot be parsed counts as 0 in every line that follows, including
				// the sum and the difference.
				Int32.TryParse(root["A"].InnerText, out A);
				Int32.TryParse(root["B"].InnerText, out B);

				s.AppendFormat(Resources.GetString("RI_Results"), moduleFunctionTitle);
				s.Append(Resources.GetString("RI_OptimizeResult"));
				if (root["TestFinished"].InnerText == "true") 
					s.Append(Resources.GetString("RITest_Passed"));
				else
					s.Append(Resources.GetString("RITest_Failed"));
				
				s.AppendFormat(Resources.GetString("RIOptimizeLamp_Gain"), root["Gain"].InnerText);
				s.AppendFormat(Resources.GetString("RIOptimizeLamp_Current"), root["Current"].InnerText, Resources.GetString("RI_LampCurrentUnits"));
				s.AppendFormat(Resources.GetString("RIOptimizeLamp_A"), String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", A), Resources.GetString("UnitsCounts")  );
				s.AppendFormat(Resources.GetString("RIOptimizeLamp_B"), String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", B), Resources.GetString("UnitsCounts"));
				// With A=1000 and B=400, the sum line shows "1,400" and the difference line shows
				// "600". The difference can be negative when B is larger.
				s.AppendFormat(Resources.GetString("RIOptimizeLamp_APlusB"), String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", A+B), Resources.GetString("UnitsCounts"));
				s.AppendFormat(Resources.GetString("RIOptimizeLamp_AMinusB"), String.Format(Thread.CurrentThread.CurrentCulture, "{0:#,0}", A-B), Resources.GetString("UnitsCounts"));

				return(s.ToString());
			}
			catch (System.Exception e)
			{
				// On any failure, such as bad XML or a missing element, the caller gets the input
				// XML back unchanged.
				TraceLog.WriteException(e);
			}
			return(xmlIn);
		}

		protected override void OnDiagResultsAvailable()
		{
			// When bShowResults is false, the results are opened through the Results button's
			// handler.
			if (false == bShowResults)
				resultsButton_Click(this, new EventArgs());
		}

		#endregion	//Test Specific Functions

		private void OnOptimizeLamp_Activated(object sender, System.EventArgs e)
		{
			// Saves the help file and keyword that were active before, then points F1 at this
			// dialog's topic.
			F1HelpFilter.GetHelpID(ref helpFilename, ref helpKeyword);
			F1HelpFilter.SetHelpID( this, "", identityInfo.HelpSubFile + ".chm::" + identityInfo.HelpKeyword("optimize_lamp"), identityInfo.HelpFile + ".chm" );
		}

		private void OnOptimizeLamp_Deactivate(object sender, System.EventArgs e)
		{
			// Restores the help ID saved by OnOptimizeLamp_Activated.
			F1HelpFilter.SetPreviousHelpID(helpFilename, helpKeyword);
		}

		private void OptimizeLamp_Load(object sender, System.EventArgs e)
		{
			// Label widths come from the resources applied at runtime, so each value box is placed
			// 6 pixels to the right of its label here.
			passFailBox.Location = new Point(passFailLabel.Location.X  + passFailLabel.Size.Width + 6, passFailBox.Location.Y);
			gainBox.Location = new Point(gainLabel.Location.X  + gainLabel.Size.Width + 6, gainBox.Location.Y);
			currentBox.Location = new Point(currentLabel.Location.X  + currentLabel.Size.Width + 6, currentBox.Location.Y);
			ABox.Location = new Point(ALabel.Location.X  + ALabel.Size.Width + 6, ABox.Location.Y);
			BBox.Location = new Point(BLabel.Location.X  + BLabel.Size.Width + 6, BBox.Location.Y);
		}
	}
}
