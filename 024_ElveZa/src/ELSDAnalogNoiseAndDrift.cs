/*
 * Shows a diagnostic dialog that runs one of two detector tests, noise or drift, through a remote
 * detector interface and shows the seven values the test returns. The dropdown index picks the
 * test: 0 is noise and 1 is drift. The start, result-fetch and naming code each switch on that
 * index, so the three switches must stay in step. The class overrides hooks of its base dialog
 * class: Start launches the test, GetStatusAndData supplies status XML, GetResults fetches the
 * result XML, and DisplayResults parses it into labels and keeps the raw XML for printing.
 * Printing turns that XML into text with XmlToText, and activation swaps the context help ID,
 * restoring the previous one on deactivation.
 */
namespace ElveZa
{
	#region Using directives

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    using ElveZa.Remote;

    #endregion // Using directives

	[ ComVisible(false) ]
	public class ELSDAnalogNoiseAndDrift : ElveZa.DiagDialogBaseClass
	{
		#region Data members

		// Form controls.
		private ConsoleButton startStopButton;
		private ConsoleButton closeButton;
        private ConsoleLabel functionState;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private Panel resultsPanel;

        private ConsoleLabel consoleLabel2;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel totalDrift;
        private ConsoleLabel consoleLabel5;
        private ConsoleLabel consoleLabel45;
        private ConsoleLabel consoleLabel3;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Localized test names; each serves as both the dialog's function name and its log name,
        /// and one is copied into testName when a test starts.
        /// </summary>
        private string	NOISETEST		= ElveZa.Resources.GetString("ELSDAnalogNoiseAndDrift_NoiseTest");
		private string	DRIFTTEST		= Resources.GetString("ELSDAnalogNoiseAndDrift_DriftTest");

		private IdentityInfo identityInfo = Identity.Info();

		// Remoting interface.
		private ElveZa.Remote.IRemoteELSD iRemoteELSD = null;
        private ConsolePanel parmsPanel;
        private ConsoleLabel label10;
		private ConsoleDropdown testSelectInput;
        private ConsoleLabel consoleLabel1;
        private ConsoleButton printButton;

        /// <summary>
        /// Name of the test last started, set in Start and used as the print title.
        /// </summary>
        private string testName;
        /// <summary>
        /// Outer XML of the last displayed result; printButton_Click converts it to text, and it
        /// stays null until DisplayResults has run.
        /// </summary>
        private string xmlResult;
        private ConsoleButton resultsButton;
        private ConsoleLabel consoleLabel6;
        private ConsoleLabel consoleLabel7;
        private ConsoleLabel consoleLabel9;
        private ConsoleLabel consoleLabel10;
        private ConsoleLabel consoleLabel13;
        private ConsoleLabel consoleLabel15;
        private ConsoleLabel consoleLabel16;
        private ConsoleLabel consoleLabel18;
        private ConsoleLabel consoleLabel19;
        private ConsoleLabel peakNoise;
        private ConsoleLabel segmentDrift;
        private ConsoleLabel snr;
        private ConsoleLabel segmentRmsNoiseLabel;
        private ConsoleLabel segmentRmsNoise;
        private ConsoleLabel rmsNoise;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel segPeakNoise;
        /// <summary>
        /// Help file and keyword that were active before this dialog was activated, saved so the
        /// Deactivate handler can restore them.
        /// </summary>
        private string filename;
        private string keyword;
		#endregion // Data members

		#region Constructor

		/// <summary>
		/// Builds only the layout; the remote, the base-class control references and the function
		/// names stay unset, and a layout failure is logged rather than thrown.
		/// </summary>
		public ELSDAnalogNoiseAndDrift()
		{
			// This call is required by the Windows Form Designer.
			try 
			{
				InitializeComponent();
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		public ELSDAnalogNoiseAndDrift(IRemoteELSD iRemote) : base(true)
		{
			// This call is required by the Windows Form Designer.
			try 
			{
				// Any failure after this point is swallowed, so the dialog may open with some
				// base-class references left unset.
				// The remote is kept before the layout is built: the base class's status thread
				// polls GetStatusAndData as soon as the dialog has a handle.
				iRemoteELSD = iRemote;
				InitializeComponent();

				ConsoleStyles.ChangeBackground( this, BackgroundStyleType.ChartLeadIn );

				// Intialize DiagDialogBaseClass references.
				this.StartStopButton = startStopButton;
				this.CloseButton = closeButton;
				this.FunctionStateLabel = functionState;
				this.RuntimeCounter = runtimeCounter;
                this.BottomControl = resultsPanel;
                this.ResultsButton = resultsButton;

                // Note this is L3 W2424 specific.
                this.InstrIdentifier = iRemoteELSD.ELSDName;

				// Noise is the default because the dropdown is set to index 0 just below; later
				// selections rename the function through testSelectInput_SelectedIndexChanged.
				this.FunctionName = NOISETEST;
				this.FunctionNameToLog = NOISETEST;

				// Select the first test by default. 
				this.testSelectInput.SelectedIndex = 0;

			}
			catch(Exception)
			{
			}
		}

        #endregion  // Constructor

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ELSDAnalogNoiseAndDrift));
            this.testSelectInput = new ConsoleDropdown();
            this.startStopButton = new ConsoleButton();
            this.closeButton = new ConsoleButton();
            this.functionState = new ConsoleLabel();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.consoleLabel8 = new ConsoleLabel();
            this.rmsNoise = new ConsoleLabel();
            this.consoleLabel18 = new ConsoleLabel();
            this.consoleLabel19 = new ConsoleLabel();
            this.snr = new ConsoleLabel();
            this.consoleLabel15 = new ConsoleLabel();
            this.consoleLabel16 = new ConsoleLabel();
            this.segmentRmsNoiseLabel = new ConsoleLabel();
            this.consoleLabel13 = new ConsoleLabel();
            this.segmentRmsNoise = new ConsoleLabel();
            this.consoleLabel9 = new ConsoleLabel();
            this.consoleLabel10 = new ConsoleLabel();
            this.segmentDrift = new ConsoleLabel();
            this.consoleLabel6 = new ConsoleLabel();
            this.consoleLabel7 = new ConsoleLabel();
            this.peakNoise = new ConsoleLabel();
            this.consoleLabel2 = new ConsoleLabel();
            this.printButton = new ConsoleButton();
            this.consoleLabel5 = new ConsoleLabel();
            this.consoleLabel45 = new ConsoleLabel();
            this.totalDrift = new ConsoleLabel();
            this.consoleLabel4 = new ConsoleLabel();
            this.parmsPanel = new ConsolePanel();
            this.consoleLabel1 = new ConsoleLabel();
            this.label10 = new ConsoleLabel();
            this.consoleLabel3 = new ConsoleLabel();
            this.resultsButton = new ConsoleButton();
            this.segPeakNoise = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.testSelectInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rmsNoise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.snr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentRmsNoiseLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentRmsNoise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentDrift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakNoise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalDrift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parmsPanel)).BeginInit();
            this.parmsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segPeakNoise)).BeginInit();
            this.SuspendLayout();
            // 
            // testSelectInput
            // 
            this.testSelectInput.AccessibleDescription = resources.GetString("testSelectInput.AccessibleDescription");
            this.testSelectInput.AccessibleName = resources.GetString("testSelectInput.AccessibleName");
            this.testSelectInput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("testSelectInput.Anchor")));
            this.testSelectInput.BackColor = System.Drawing.Color.White;
            this.testSelectInput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("testSelectInput.BackgroundImage")));
            this.testSelectInput.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableContent;
            this.testSelectInput.ConsoleFontStyle = ElveZa.FontStyleType.DropdownContent;
            this.testSelectInput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("testSelectInput.Dock")));
            this.testSelectInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.testSelectInput.Enabled = ((bool)(resources.GetObject("testSelectInput.Enabled")));
            this.testSelectInput.Exclusive = false;
            this.testSelectInput.Font = ((System.Drawing.Font)(resources.GetObject("testSelectInput.Font")));
            this.testSelectInput.ForeColor = System.Drawing.Color.Navy;
            this.testSelectInput.HasError = false;
            this.testSelectInput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("testSelectInput.ImeMode")));
            this.testSelectInput.IntegralHeight = ((bool)(resources.GetObject("testSelectInput.IntegralHeight")));
            this.testSelectInput.ItemHeight = ((int)(resources.GetObject("testSelectInput.ItemHeight")));
            this.testSelectInput.Items.AddRange(new object[] {
            resources.GetString("testSelectInput.Items"),
            resources.GetString("testSelectInput.Items1")});
            this.testSelectInput.Location = ((System.Drawing.Point)(resources.GetObject("testSelectInput.Location")));
            this.testSelectInput.MaxDropDownItems = ((int)(resources.GetObject("testSelectInput.MaxDropDownItems")));
            this.testSelectInput.MaxLength = ((int)(resources.GetObject("testSelectInput.MaxLength")));
            this.testSelectInput.Name = "testSelectInput";
            this.testSelectInput.Offline = false;
            this.testSelectInput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("testSelectInput.RightToLeft")));
            this.testSelectInput.Size = ((System.Drawing.Size)(resources.GetObject("testSelectInput.Size")));
            this.testSelectInput.TabIndex = ((int)(resources.GetObject("testSelectInput.TabIndex")));
            this.testSelectInput.Text = resources.GetString("testSelectInput.Text");
            this.testSelectInput.ToolTip = "";
            this.testSelectInput.Visible = ((bool)(resources.GetObject("testSelectInput.Visible")));
            this.testSelectInput.SelectedIndexChanged += new System.EventHandler(this.testSelectInput_SelectedIndexChanged);
            // 
            // startStopButton
            // 
            this.startStopButton.AccessibleDescription = resources.GetString("startStopButton.AccessibleDescription");
            this.startStopButton.AccessibleName = resources.GetString("startStopButton.AccessibleName");
            this.startStopButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startStopButton.Anchor")));
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startStopButton.BackgroundImage")));
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonR;
            this.startStopButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startStopButton.Dock")));
            this.startStopButton.Enabled = ((bool)(resources.GetObject("startStopButton.Enabled")));
            this.startStopButton.Exclusive = false;
            this.startStopButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("startStopButton.FlatStyle")));
            this.startStopButton.Font = ((System.Drawing.Font)(resources.GetObject("startStopButton.Font")));
            this.startStopButton.ForeColor = System.Drawing.Color.Black;
            this.startStopButton.HasError = false;
            this.startStopButton.Image = ((System.Drawing.Image)(resources.GetObject("startStopButton.Image")));
            this.startStopButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startStopButton.ImageAlign")));
            this.startStopButton.ImageIndex = ((int)(resources.GetObject("startStopButton.ImageIndex")));
            this.startStopButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startStopButton.ImeMode")));
            this.startStopButton.Location = ((System.Drawing.Point)(resources.GetObject("startStopButton.Location")));
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Offline = false;
            this.startStopButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startStopButton.RightToLeft")));
            this.startStopButton.Size = ((System.Drawing.Size)(resources.GetObject("startStopButton.Size")));
            this.startStopButton.TabIndex = ((int)(resources.GetObject("startStopButton.TabIndex")));
            this.startStopButton.Text = resources.GetString("startStopButton.Text");
            this.startStopButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startStopButton.TextAlign")));
            this.startStopButton.ToolTip = "";
            this.startStopButton.Visible = ((bool)(resources.GetObject("startStopButton.Visible")));
            this.startStopButton.Click += new System.EventHandler(this.startStopButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.AccessibleDescription = resources.GetString("closeButton.AccessibleDescription");
            this.closeButton.AccessibleName = resources.GetString("closeButton.AccessibleName");
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("closeButton.Anchor")));
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("closeButton.BackgroundImage")));
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonR;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("closeButton.Dock")));
            this.closeButton.Enabled = ((bool)(resources.GetObject("closeButton.Enabled")));
            this.closeButton.Exclusive = false;
            this.closeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("closeButton.FlatStyle")));
            this.closeButton.Font = ((System.Drawing.Font)(resources.GetObject("closeButton.Font")));
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject("closeButton.Image")));
            this.closeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("closeButton.ImageAlign")));
            this.closeButton.ImageIndex = ((int)(resources.GetObject("closeButton.ImageIndex")));
            this.closeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("closeButton.ImeMode")));
            this.closeButton.Location = ((System.Drawing.Point)(resources.GetObject("closeButton.Location")));
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("closeButton.RightToLeft")));
            this.closeButton.Size = ((System.Drawing.Size)(resources.GetObject("closeButton.Size")));
            this.closeButton.TabIndex = ((int)(resources.GetObject("closeButton.TabIndex")));
            this.closeButton.Text = resources.GetString("closeButton.Text");
            this.closeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("closeButton.TextAlign")));
            this.closeButton.ToolTip = "";
            this.closeButton.Visible = ((bool)(resources.GetObject("closeButton.Visible")));
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // functionState
            // 
            this.functionState.AccessibleDescription = resources.GetString("functionState.AccessibleDescription");
            this.functionState.AccessibleName = resources.GetString("functionState.AccessibleName");
            this.functionState.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("functionState.Anchor")));
            this.functionState.AutoSize = ((bool)(resources.GetObject("functionState.AutoSize")));
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.ChartLeadIn;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.ChartLabelBLowerNoChange;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("functionState.Dock")));
            this.functionState.Enabled = ((bool)(resources.GetObject("functionState.Enabled")));
            this.functionState.Exclusive = false;
            this.functionState.Font = ((System.Drawing.Font)(resources.GetObject("functionState.Font")));
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Image = ((System.Drawing.Image)(resources.GetObject("functionState.Image")));
            this.functionState.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("functionState.ImageAlign")));
            this.functionState.ImageIndex = ((int)(resources.GetObject("functionState.ImageIndex")));
            this.functionState.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("functionState.ImeMode")));
            this.functionState.Location = ((System.Drawing.Point)(resources.GetObject("functionState.Location")));
            this.functionState.Name = "functionState";
            this.functionState.Offline = false;
            this.functionState.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("functionState.RightToLeft")));
            this.functionState.Size = ((System.Drawing.Size)(resources.GetObject("functionState.Size")));
            this.functionState.TabIndex = ((int)(resources.GetObject("functionState.TabIndex")));
            this.functionState.Text = resources.GetString("functionState.Text");
            this.functionState.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("functionState.TextAlign")));
            this.functionState.Visible = ((bool)(resources.GetObject("functionState.Visible")));
            this.functionState.WordWrap = false;
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AccessibleDescription = resources.GetString("runtimeCounter.AccessibleDescription");
            this.runtimeCounter.AccessibleName = resources.GetString("runtimeCounter.AccessibleName");
            this.runtimeCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("runtimeCounter.Anchor")));
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("runtimeCounter.BackgroundImage")));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.ChartLeadIn;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.ChartCounterALower;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("runtimeCounter.Dock")));
            this.runtimeCounter.Enabled = ((bool)(resources.GetObject("runtimeCounter.Enabled")));
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            this.runtimeCounter.Font = ((System.Drawing.Font)(resources.GetObject("runtimeCounter.Font")));
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("runtimeCounter.ImeMode")));
            this.runtimeCounter.Location = ((System.Drawing.Point)(resources.GetObject("runtimeCounter.Location")));
            this.runtimeCounter.Maximum = 60;
            this.runtimeCounter.Minimum = 0;
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("runtimeCounter.RightToLeft")));
            this.runtimeCounter.SetPoint = 60;
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.Size = ((System.Drawing.Size)(resources.GetObject("runtimeCounter.Size")));
            this.runtimeCounter.TabIndex = ((int)(resources.GetObject("runtimeCounter.TabIndex")));
            this.runtimeCounter.Text = resources.GetString("runtimeCounter.Text");
            this.runtimeCounter.Unbounded = false;
            this.runtimeCounter.Units = resources.GetString("runtimeCounter.Units");
            this.runtimeCounter.Value = 0;
            this.runtimeCounter.Visible = ((bool)(resources.GetObject("runtimeCounter.Visible")));
            this.runtimeCounter.WarningPoint = 60;
            // 
            // resultsPanel
            // 
            this.resultsPanel.AccessibleDescription = resources.GetString("resultsPanel.AccessibleDescription");
            this.resultsPanel.AccessibleName = resources.GetString("resultsPanel.AccessibleName");
            this.resultsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resultsPanel.Anchor")));
            this.resultsPanel.AutoScroll = ((bool)(resources.GetObject("resultsPanel.AutoScroll")));
            this.resultsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("resultsPanel.AutoScrollMargin")));
            this.resultsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("resultsPanel.AutoScrollMinSize")));
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resultsPanel.BackgroundImage")));
            this.resultsPanel.Controls.Add(this.consoleLabel8);
            this.resultsPanel.Controls.Add(this.rmsNoise);
            this.resultsPanel.Controls.Add(this.consoleLabel18);
            this.resultsPanel.Controls.Add(this.consoleLabel19);
            this.resultsPanel.Controls.Add(this.snr);
            this.resultsPanel.Controls.Add(this.consoleLabel15);
            this.resultsPanel.Controls.Add(this.consoleLabel16);
            this.resultsPanel.Controls.Add(this.segmentRmsNoiseLabel);
            this.resultsPanel.Controls.Add(this.consoleLabel13);
            this.resultsPanel.Controls.Add(this.segmentRmsNoise);
            this.resultsPanel.Controls.Add(this.consoleLabel9);
            this.resultsPanel.Controls.Add(this.consoleLabel10);
            this.resultsPanel.Controls.Add(this.segmentDrift);
            this.resultsPanel.Controls.Add(this.consoleLabel6);
            this.resultsPanel.Controls.Add(this.consoleLabel7);
            this.resultsPanel.Controls.Add(this.peakNoise);
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Controls.Add(this.consoleLabel5);
            this.resultsPanel.Controls.Add(this.consoleLabel45);
            this.resultsPanel.Controls.Add(this.totalDrift);
            this.resultsPanel.Controls.Add(this.consoleLabel4);
            this.resultsPanel.Controls.Add(this.segPeakNoise);
            this.resultsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resultsPanel.Dock")));
            this.resultsPanel.Enabled = ((bool)(resources.GetObject("resultsPanel.Enabled")));
            this.resultsPanel.Font = ((System.Drawing.Font)(resources.GetObject("resultsPanel.Font")));
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            this.resultsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resultsPanel.ImeMode")));
            this.resultsPanel.Location = ((System.Drawing.Point)(resources.GetObject("resultsPanel.Location")));
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resultsPanel.RightToLeft")));
            this.resultsPanel.Size = ((System.Drawing.Size)(resources.GetObject("resultsPanel.Size")));
            this.resultsPanel.TabIndex = ((int)(resources.GetObject("resultsPanel.TabIndex")));
            this.resultsPanel.Text = resources.GetString("resultsPanel.Text");
            this.resultsPanel.Visible = ((bool)(resources.GetObject("resultsPanel.Visible")));
            // 
            // consoleLabel8
            // 
            this.consoleLabel8.AccessibleDescription = resources.GetString("consoleLabel8.AccessibleDescription");
            this.consoleLabel8.AccessibleName = resources.GetString("consoleLabel8.AccessibleName");
            this.consoleLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel8.Anchor")));
            this.consoleLabel8.AutoSize = ((bool)(resources.GetObject("consoleLabel8.AutoSize")));
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.TableHeaderSubHeader;
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel8.Dock")));
            this.consoleLabel8.Enabled = ((bool)(resources.GetObject("consoleLabel8.Enabled")));
            this.consoleLabel8.Exclusive = false;
            this.consoleLabel8.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel8.Font")));
            this.consoleLabel8.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel8.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel8.Image")));
            this.consoleLabel8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel8.ImageAlign")));
            this.consoleLabel8.ImageIndex = ((int)(resources.GetObject("consoleLabel8.ImageIndex")));
            this.consoleLabel8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel8.ImeMode")));
            this.consoleLabel8.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel8.Location")));
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel8.RightToLeft")));
            this.consoleLabel8.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel8.Size")));
            this.consoleLabel8.TabIndex = ((int)(resources.GetObject("consoleLabel8.TabIndex")));
            this.consoleLabel8.Text = resources.GetString("consoleLabel8.Text");
            this.consoleLabel8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel8.TextAlign")));
            this.consoleLabel8.Visible = ((bool)(resources.GetObject("consoleLabel8.Visible")));
            this.consoleLabel8.WordWrap = false;
            // 
            // rmsNoise
            // 
            this.rmsNoise.AccessibleDescription = resources.GetString("rmsNoise.AccessibleDescription");
            this.rmsNoise.AccessibleName = resources.GetString("rmsNoise.AccessibleName");
            this.rmsNoise.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rmsNoise.Anchor")));
            this.rmsNoise.AutoSize = ((bool)(resources.GetObject("rmsNoise.AutoSize")));
            this.rmsNoise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.rmsNoise.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.rmsNoise.ConsoleFontStyle = ElveZa.FontStyleType.TableContentNumber;
            this.rmsNoise.DecimalPlaces = 4;
            this.rmsNoise.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rmsNoise.Dock")));
            this.rmsNoise.Enabled = ((bool)(resources.GetObject("rmsNoise.Enabled")));
            this.rmsNoise.Exclusive = false;
            this.rmsNoise.Font = ((System.Drawing.Font)(resources.GetObject("rmsNoise.Font")));
            this.rmsNoise.ForeColor = System.Drawing.Color.Navy;
            this.rmsNoise.Image = ((System.Drawing.Image)(resources.GetObject("rmsNoise.Image")));
            this.rmsNoise.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rmsNoise.ImageAlign")));
            this.rmsNoise.ImageIndex = ((int)(resources.GetObject("rmsNoise.ImageIndex")));
            this.rmsNoise.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rmsNoise.ImeMode")));
            this.rmsNoise.Location = ((System.Drawing.Point)(resources.GetObject("rmsNoise.Location")));
            this.rmsNoise.Name = "rmsNoise";
            this.rmsNoise.Offline = false;
            this.rmsNoise.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rmsNoise.RightToLeft")));
            this.rmsNoise.Size = ((System.Drawing.Size)(resources.GetObject("rmsNoise.Size")));
            this.rmsNoise.TabIndex = ((int)(resources.GetObject("rmsNoise.TabIndex")));
            this.rmsNoise.Text = resources.GetString("rmsNoise.Text");
            this.rmsNoise.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rmsNoise.TextAlign")));
            this.rmsNoise.Visible = ((bool)(resources.GetObject("rmsNoise.Visible")));
            this.rmsNoise.WordWrap = false;
            // 
            // consoleLabel18
            // 
            this.consoleLabel18.AccessibleDescription = resources.GetString("consoleLabel18.AccessibleDescription");
            this.consoleLabel18.AccessibleName = resources.GetString("consoleLabel18.AccessibleName");
            this.consoleLabel18.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel18.Anchor")));
            this.consoleLabel18.AutoSize = ((bool)(resources.GetObject("consoleLabel18.AutoSize")));
            this.consoleLabel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel18.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel18.ConsoleFontStyle = ElveZa.FontStyleType.TableHeaderSubHeader;
            this.consoleLabel18.DecimalPlaces = -1;
            this.consoleLabel18.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel18.Dock")));
            this.consoleLabel18.Enabled = ((bool)(resources.GetObject("consoleLabel18.Enabled")));
            this.consoleLabel18.Exclusive = false;
            this.consoleLabel18.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel18.Font")));
            this.consoleLabel18.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel18.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel18.Image")));
            this.consoleLabel18.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel18.ImageAlign")));
            this.consoleLabel18.ImageIndex = ((int)(resources.GetObject("consoleLabel18.ImageIndex")));
            this.consoleLabel18.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel18.ImeMode")));
            this.consoleLabel18.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel18.Location")));
            this.consoleLabel18.Name = "consoleLabel18";
            this.consoleLabel18.Offline = false;
            this.consoleLabel18.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel18.RightToLeft")));
            this.consoleLabel18.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel18.Size")));
            this.consoleLabel18.TabIndex = ((int)(resources.GetObject("consoleLabel18.TabIndex")));
            this.consoleLabel18.Text = resources.GetString("consoleLabel18.Text");
            this.consoleLabel18.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel18.TextAlign")));
            this.consoleLabel18.Visible = ((bool)(resources.GetObject("consoleLabel18.Visible")));
            this.consoleLabel18.WordWrap = false;
            // 
            // consoleLabel19
            // 
            this.consoleLabel19.AccessibleDescription = resources.GetString("consoleLabel19.AccessibleDescription");
            this.consoleLabel19.AccessibleName = resources.GetString("consoleLabel19.AccessibleName");
            this.consoleLabel19.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel19.Anchor")));
            this.consoleLabel19.AutoSize = ((bool)(resources.GetObject("consoleLabel19.AutoSize")));
            this.consoleLabel19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel19.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel19.ConsoleFontStyle = ElveZa.FontStyleType.TableHeader;
            this.consoleLabel19.DecimalPlaces = -1;
            this.consoleLabel19.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel19.Dock")));
            this.consoleLabel19.Enabled = ((bool)(resources.GetObject("consoleLabel19.Enabled")));
            this.consoleLabel19.Exclusive = false;
            this.consoleLabel19.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel19.Font")));
            this.consoleLabel19.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel19.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel19.Image")));
            this.consoleLabel19.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel19.ImageAlign")));
            this.consoleLabel19.ImageIndex = ((int)(resources.GetObject("consoleLabel19.ImageIndex")));
            this.consoleLabel19.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel19.ImeMode")));
            this.consoleLabel19.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel19.Location")));
            this.consoleLabel19.Name = "consoleLabel19";
            this.consoleLabel19.Offline = false;
            this.consoleLabel19.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel19.RightToLeft")));
            this.consoleLabel19.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel19.Size")));
            this.consoleLabel19.TabIndex = ((int)(resources.GetObject("consoleLabel19.TabIndex")));
            this.consoleLabel19.Text = resources.GetString("consoleLabel19.Text");
            this.consoleLabel19.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel19.TextAlign")));
            this.consoleLabel19.Visible = ((bool)(resources.GetObject("consoleLabel19.Visible")));
            this.consoleLabel19.WordWrap = false;
            // 
            // snr
            // 
            this.snr.AccessibleDescription = resources.GetString("snr.AccessibleDescription");
            this.snr.AccessibleName = resources.GetString("snr.AccessibleName");
            this.snr.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("snr.Anchor")));
            this.snr.AutoSize = ((bool)(resources.GetObject("snr.AutoSize")));
            this.snr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.snr.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.snr.ConsoleFontStyle = ElveZa.FontStyleType.TableContentNumber;
            this.snr.DecimalPlaces = 4;
            this.snr.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("snr.Dock")));
            this.snr.Enabled = ((bool)(resources.GetObject("snr.Enabled")));
            this.snr.Exclusive = false;
            this.snr.Font = ((System.Drawing.Font)(resources.GetObject("snr.Font")));
            this.snr.ForeColor = System.Drawing.Color.Navy;
            this.snr.Image = ((System.Drawing.Image)(resources.GetObject("snr.Image")));
            this.snr.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("snr.ImageAlign")));
            this.snr.ImageIndex = ((int)(resources.GetObject("snr.ImageIndex")));
            this.snr.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("snr.ImeMode")));
            this.snr.Location = ((System.Drawing.Point)(resources.GetObject("snr.Location")));
            this.snr.Name = "snr";
            this.snr.Offline = false;
            this.snr.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("snr.RightToLeft")));
            this.snr.Size = ((System.Drawing.Size)(resources.GetObject("snr.Size")));
            this.snr.TabIndex = ((int)(resources.GetObject("snr.TabIndex")));
            this.snr.Text = resources.GetString("snr.Text");
            this.snr.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("snr.TextAlign")));
            this.snr.Visible = ((bool)(resources.GetObject("snr.Visible")));
            this.snr.WordWrap = false;
            // 
            // consoleLabel15
            // 
            this.consoleLabel15.AccessibleDescription = resources.GetString("consoleLabel15.AccessibleDescription");
            this.consoleLabel15.AccessibleName = resources.GetString("consoleLabel15.AccessibleName");
            this.consoleLabel15.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel15.Anchor")));
            this.consoleLabel15.AutoSize = ((bool)(resources.GetObject("consoleLabel15.AutoSize")));
            this.consoleLabel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel15.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel15.ConsoleFontStyle = ElveZa.FontStyleType.TableHeaderSubHeader;
            this.consoleLabel15.DecimalPlaces = -1;
            this.consoleLabel15.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel15.Dock")));
            this.consoleLabel15.Enabled = ((bool)(resources.GetObject("consoleLabel15.Enabled")));
            this.consoleLabel15.Exclusive = false;
            this.consoleLabel15.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel15.Font")));
            this.consoleLabel15.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel15.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel15.Image")));
            this.consoleLabel15.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel15.ImageAlign")));
            this.consoleLabel15.ImageIndex = ((int)(resources.GetObject("consoleLabel15.ImageIndex")));
            this.consoleLabel15.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel15.ImeMode")));
            this.consoleLabel15.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel15.Location")));
            this.consoleLabel15.Name = "consoleLabel15";
            this.consoleLabel15.Offline = false;
            this.consoleLabel15.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel15.RightToLeft")));
            this.consoleLabel15.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel15.Size")));
            this.consoleLabel15.TabIndex = ((int)(resources.GetObject("consoleLabel15.TabIndex")));
            this.consoleLabel15.Text = resources.GetString("consoleLabel15.Text");
            this.consoleLabel15.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel15.TextAlign")));
            this.consoleLabel15.Visible = ((bool)(resources.GetObject("consoleLabel15.Visible")));
            this.consoleLabel15.WordWrap = false;
            // 
            // consoleLabel16
            // 
            this.consoleLabel16.AccessibleDescription = resources.GetString("consoleLabel16.AccessibleDescription");
            this.consoleLabel16.AccessibleName = resources.GetString("consoleLabel16.AccessibleName");
            this.consoleLabel16.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel16.Anchor")));
            this.consoleLabel16.AutoSize = ((bool)(resources.GetObject("consoleLabel16.AutoSize")));
            this.consoleLabel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel16.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel16.ConsoleFontStyle = ElveZa.FontStyleType.TableHeader;
            this.consoleLabel16.DecimalPlaces = -1;
            this.consoleLabel16.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel16.Dock")));
            this.consoleLabel16.Enabled = ((bool)(resources.GetObject("consoleLabel16.Enabled")));
            this.consoleLabel16.Exclusive = false;
            this.consoleLabel16.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel16.Font")));
            this.consoleLabel16.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel16.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel16.Image")));
            this.consoleLabel16.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel16.ImageAlign")));
            this.consoleLabel16.ImageIndex = ((int)(resources.GetObject("consoleLabel16.ImageIndex")));
            this.consoleLabel16.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel16.ImeMode")));
            this.consoleLabel16.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel16.Location")));
            this.consoleLabel16.Name = "consoleLabel16";
            this.consoleLabel16.Offline = false;
            this.consoleLabel16.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel16.RightToLeft")));
            this.consoleLabel16.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel16.Size")));
            this.consoleLabel16.TabIndex = ((int)(resources.GetObject("consoleLabel16.TabIndex")));
            this.consoleLabel16.Text = resources.GetString("consoleLabel16.Text");
            this.consoleLabel16.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel16.TextAlign")));
            this.consoleLabel16.Visible = ((bool)(resources.GetObject("consoleLabel16.Visible")));
            this.consoleLabel16.WordWrap = false;
            // 
            // segmentRmsNoiseLabel
            // 
            this.segmentRmsNoiseLabel.AccessibleDescription = resources.GetString("segmentRmsNoiseLabel.AccessibleDescription");
            this.segmentRmsNoiseLabel.AccessibleName = resources.GetString("segmentRmsNoiseLabel.AccessibleName");
            this.segmentRmsNoiseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("segmentRmsNoiseLabel.Anchor")));
            this.segmentRmsNoiseLabel.AutoSize = ((bool)(resources.GetObject("segmentRmsNoiseLabel.AutoSize")));
            this.segmentRmsNoiseLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.segmentRmsNoiseLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.segmentRmsNoiseLabel.ConsoleFontStyle = ElveZa.FontStyleType.TableHeaderSubHeader;
            this.segmentRmsNoiseLabel.DecimalPlaces = -1;
            this.segmentRmsNoiseLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("segmentRmsNoiseLabel.Dock")));
            this.segmentRmsNoiseLabel.Enabled = ((bool)(resources.GetObject("segmentRmsNoiseLabel.Enabled")));
            this.segmentRmsNoiseLabel.Exclusive = false;
            this.segmentRmsNoiseLabel.Font = ((System.Drawing.Font)(resources.GetObject("segmentRmsNoiseLabel.Font")));
            this.segmentRmsNoiseLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.segmentRmsNoiseLabel.Image = ((System.Drawing.Image)(resources.GetObject("segmentRmsNoiseLabel.Image")));
            this.segmentRmsNoiseLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("segmentRmsNoiseLabel.ImageAlign")));
            this.segmentRmsNoiseLabel.ImageIndex = ((int)(resources.GetObject("segmentRmsNoiseLabel.ImageIndex")));
            this.segmentRmsNoiseLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("segmentRmsNoiseLabel.ImeMode")));
            this.segmentRmsNoiseLabel.Location = ((System.Drawing.Point)(resources.GetObject("segmentRmsNoiseLabel.Location")));
            this.segmentRmsNoiseLabel.Name = "segmentRmsNoiseLabel";
            this.segmentRmsNoiseLabel.Offline = false;
            this.segmentRmsNoiseLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("segmentRmsNoiseLabel.RightToLeft")));
            this.segmentRmsNoiseLabel.Size = ((System.Drawing.Size)(resources.GetObject("segmentRmsNoiseLabel.Size")));
            this.segmentRmsNoiseLabel.TabIndex = ((int)(resources.GetObject("segmentRmsNoiseLabel.TabIndex")));
            this.segmentRmsNoiseLabel.Text = resources.GetString("segmentRmsNoiseLabel.Text");
            this.segmentRmsNoiseLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("segmentRmsNoiseLabel.TextAlign")));
            this.segmentRmsNoiseLabel.Visible = ((bool)(resources.GetObject("segmentRmsNoiseLabel.Visible")));
            this.segmentRmsNoiseLabel.WordWrap = false;
            // 
            // consoleLabel13
            // 
            this.consoleLabel13.AccessibleDescription = resources.GetString("consoleLabel13.AccessibleDescription");
            this.consoleLabel13.AccessibleName = resources.GetString("consoleLabel13.AccessibleName");
            this.consoleLabel13.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel13.Anchor")));
            this.consoleLabel13.AutoSize = ((bool)(resources.GetObject("consoleLabel13.AutoSize")));
            this.consoleLabel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel13.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel13.ConsoleFontStyle = ElveZa.FontStyleType.TableHeader;
            this.consoleLabel13.DecimalPlaces = -1;
            this.consoleLabel13.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel13.Dock")));
            this.consoleLabel13.Enabled = ((bool)(resources.GetObject("consoleLabel13.Enabled")));
            this.consoleLabel13.Exclusive = false;
            this.consoleLabel13.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel13.Font")));
            this.consoleLabel13.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel13.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel13.Image")));
            this.consoleLabel13.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel13.ImageAlign")));
            this.consoleLabel13.ImageIndex = ((int)(resources.GetObject("consoleLabel13.ImageIndex")));
            this.consoleLabel13.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel13.ImeMode")));
            this.consoleLabel13.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel13.Location")));
            this.consoleLabel13.Name = "consoleLabel13";
            this.consoleLabel13.Offline = false;
            this.consoleLabel13.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel13.RightToLeft")));
            this.consoleLabel13.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel13.Size")));
            this.consoleLabel13.TabIndex = ((int)(resources.GetObject("consoleLabel13.TabIndex")));
            this.consoleLabel13.Text = resources.GetString("consoleLabel13.Text");
            this.consoleLabel13.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel13.TextAlign")));
            this.consoleLabel13.Visible = ((bool)(resources.GetObject("consoleLabel13.Visible")));
            this.consoleLabel13.WordWrap = false;
            // 
            // segmentRmsNoise
            // 
            this.segmentRmsNoise.AccessibleDescription = resources.GetString("segmentRmsNoise.AccessibleDescription");
            this.segmentRmsNoise.AccessibleName = resources.GetString("segmentRmsNoise.AccessibleName");
            this.segmentRmsNoise.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("segmentRmsNoise.Anchor")));
            this.segmentRmsNoise.AutoSize = ((bool)(resources.GetObject("segmentRmsNoise.AutoSize")));
            this.segmentRmsNoise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.segmentRmsNoise.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.segmentRmsNoise.ConsoleFontStyle = ElveZa.FontStyleType.TableContentNumber;
            this.segmentRmsNoise.DecimalPlaces = 4;
            this.segmentRmsNoise.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("segmentRmsNoise.Dock")));
            this.segmentRmsNoise.Enabled = ((bool)(resources.GetObject("segmentRmsNoise.Enabled")));
            this.segmentRmsNoise.Exclusive = false;
            this.segmentRmsNoise.Font = ((System.Drawing.Font)(resources.GetObject("segmentRmsNoise.Font")));
            this.segmentRmsNoise.ForeColor = System.Drawing.Color.Navy;
            this.segmentRmsNoise.Image = ((System.Drawing.Image)(resources.GetObject("segmentRmsNoise.Image")));
            this.segmentRmsNoise.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("segmentRmsNoise.ImageAlign")));
            this.segmentRmsNoise.ImageIndex = ((int)(resources.GetObject("segmentRmsNoise.ImageIndex")));
            this.segmentRmsNoise.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("segmentRmsNoise.ImeMode")));
            this.segmentRmsNoise.Location = ((System.Drawing.Point)(resources.GetObject("segmentRmsNoise.Location")));
            this.segmentRmsNoise.Name = "segmentRmsNoise";
            this.segmentRmsNoise.Offline = false;
            this.segmentRmsNoise.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("segmentRmsNoise.RightToLeft")));
            this.segmentRmsNoise.Size = ((System.Drawing.Size)(resources.GetObject("segmentRmsNoise.Size")));
            this.segmentRmsNoise.TabIndex = ((int)(resources.GetObject("segmentRmsNoise.TabIndex")));
            this.segmentRmsNoise.Text = resources.GetString("segmentRmsNoise.Text");
            this.segmentRmsNoise.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("segmentRmsNoise.TextAlign")));
            this.segmentRmsNoise.Visible = ((bool)(resources.GetObject("segmentRmsNoise.Visible")));
            this.segmentRmsNoise.WordWrap = false;
            // 
            // consoleLabel9
            // 
            this.consoleLabel9.AccessibleDescription = resources.GetString("consoleLabel9.AccessibleDescription");
            this.consoleLabel9.AccessibleName = resources.GetString("consoleLabel9.AccessibleName");
            this.consoleLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel9.Anchor")));
            this.consoleLabel9.AutoSize = ((bool)(resources.GetObject("consoleLabel9.AutoSize")));
            this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.TableHeaderSubHeader;
            this.consoleLabel9.DecimalPlaces = -1;
            this.consoleLabel9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel9.Dock")));
            this.consoleLabel9.Enabled = ((bool)(resources.GetObject("consoleLabel9.Enabled")));
            this.consoleLabel9.Exclusive = false;
            this.consoleLabel9.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel9.Font")));
            this.consoleLabel9.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel9.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel9.Image")));
            this.consoleLabel9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel9.ImageAlign")));
            this.consoleLabel9.ImageIndex = ((int)(resources.GetObject("consoleLabel9.ImageIndex")));
            this.consoleLabel9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel9.ImeMode")));
            this.consoleLabel9.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel9.Location")));
            this.consoleLabel9.Name = "consoleLabel9";
            this.consoleLabel9.Offline = false;
            this.consoleLabel9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel9.RightToLeft")));
            this.consoleLabel9.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel9.Size")));
            this.consoleLabel9.TabIndex = ((int)(resources.GetObject("consoleLabel9.TabIndex")));
            this.consoleLabel9.Text = resources.GetString("consoleLabel9.Text");
            this.consoleLabel9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel9.TextAlign")));
            this.consoleLabel9.Visible = ((bool)(resources.GetObject("consoleLabel9.Visible")));
            this.consoleLabel9.WordWrap = false;
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.AccessibleDescription = resources.GetString("consoleLabel10.AccessibleDescription");
            this.consoleLabel10.AccessibleName = resources.GetString("consoleLabel10.AccessibleName");
            this.consoleLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel10.Anchor")));
            this.consoleLabel10.AutoSize = ((bool)(resources.GetObject("consoleLabel10.AutoSize")));
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.TableHeader;
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel10.Dock")));
            this.consoleLabel10.Enabled = ((bool)(resources.GetObject("consoleLabel10.Enabled")));
            this.consoleLabel10.Exclusive = false;
            this.consoleLabel10.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel10.Font")));
            this.consoleLabel10.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel10.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel10.Image")));
            this.consoleLabel10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel10.ImageAlign")));
            this.consoleLabel10.ImageIndex = ((int)(resources.GetObject("consoleLabel10.ImageIndex")));
            this.consoleLabel10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel10.ImeMode")));
            this.consoleLabel10.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel10.Location")));
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel10.RightToLeft")));
            this.consoleLabel10.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel10.Size")));
            this.consoleLabel10.TabIndex = ((int)(resources.GetObject("consoleLabel10.TabIndex")));
            this.consoleLabel10.Text = resources.GetString("consoleLabel10.Text");
            this.consoleLabel10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel10.TextAlign")));
            this.consoleLabel10.Visible = ((bool)(resources.GetObject("consoleLabel10.Visible")));
            this.consoleLabel10.WordWrap = false;
            // 
            // segmentDrift
            // 
            this.segmentDrift.AccessibleDescription = resources.GetString("segmentDrift.AccessibleDescription");
            this.segmentDrift.AccessibleName = resources.GetString("segmentDrift.AccessibleName");
            this.segmentDrift.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("segmentDrift.Anchor")));
            this.segmentDrift.AutoSize = ((bool)(resources.GetObject("segmentDrift.AutoSize")));
            this.segmentDrift.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.segmentDrift.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.segmentDrift.ConsoleFontStyle = ElveZa.FontStyleType.TableContentNumber;
            this.segmentDrift.DecimalPlaces = 4;
            this.segmentDrift.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("segmentDrift.Dock")));
            this.segmentDrift.Enabled = ((bool)(resources.GetObject("segmentDrift.Enabled")));
            this.segmentDrift.Exclusive = false;
            this.segmentDrift.Font = ((System.Drawing.Font)(resources.GetObject("segmentDrift.Font")));
            this.segmentDrift.ForeColor = System.Drawing.Color.Navy;
            this.segmentDrift.Image = ((System.Drawing.Image)(resources.GetObject("segmentDrift.Image")));
            this.segmentDrift.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("segmentDrift.ImageAlign")));
            this.segmentDrift.ImageIndex = ((int)(resources.GetObject("segmentDrift.ImageIndex")));
            this.segmentDrift.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("segmentDrift.ImeMode")));
            this.segmentDrift.Location = ((System.Drawing.Point)(resources.GetObject("segmentDrift.Location")));
            this.segmentDrift.Name = "segmentDrift";
            this.segmentDrift.Offline = false;
            this.segmentDrift.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("segmentDrift.RightToLeft")));
            this.segmentDrift.Size = ((System.Drawing.Size)(resources.GetObject("segmentDrift.Size")));
            this.segmentDrift.TabIndex = ((int)(resources.GetObject("segmentDrift.TabIndex")));
            this.segmentDrift.Text = resources.GetString("segmentDrift.Text");
            this.segmentDrift.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("segmentDrift.TextAlign")));
            this.segmentDrift.Visible = ((bool)(resources.GetObject("segmentDrift.Visible")));
            this.segmentDrift.WordWrap = false;
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.AccessibleDescription = resources.GetString("consoleLabel6.AccessibleDescription");
            this.consoleLabel6.AccessibleName = resources.GetString("consoleLabel6.AccessibleName");
            this.consoleLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel6.Anchor")));
            this.consoleLabel6.AutoSize = ((bool)(resources.GetObject("consoleLabel6.AutoSize")));
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.TableHeaderSubHeader;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel6.Dock")));
            this.consoleLabel6.Enabled = ((bool)(resources.GetObject("consoleLabel6.Enabled")));
            this.consoleLabel6.Exclusive = false;
            this.consoleLabel6.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel6.Font")));
            this.consoleLabel6.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel6.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel6.Image")));
            this.consoleLabel6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel6.ImageAlign")));
            this.consoleLabel6.ImageIndex = ((int)(resources.GetObject("consoleLabel6.ImageIndex")));
            this.consoleLabel6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel6.ImeMode")));
            this.consoleLabel6.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel6.Location")));
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel6.RightToLeft")));
            this.consoleLabel6.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel6.Size")));
            this.consoleLabel6.TabIndex = ((int)(resources.GetObject("consoleLabel6.TabIndex")));
            this.consoleLabel6.Text = resources.GetString("consoleLabel6.Text");
            this.consoleLabel6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel6.TextAlign")));
            this.consoleLabel6.Visible = ((bool)(resources.GetObject("consoleLabel6.Visible")));
            this.consoleLabel6.WordWrap = false;
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.AccessibleDescription = resources.GetString("consoleLabel7.AccessibleDescription");
            this.consoleLabel7.AccessibleName = resources.GetString("consoleLabel7.AccessibleName");
            this.consoleLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel7.Anchor")));
            this.consoleLabel7.AutoSize = ((bool)(resources.GetObject("consoleLabel7.AutoSize")));
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.TableHeader;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel7.Dock")));
            this.consoleLabel7.Enabled = ((bool)(resources.GetObject("consoleLabel7.Enabled")));
            this.consoleLabel7.Exclusive = false;
            this.consoleLabel7.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel7.Font")));
            this.consoleLabel7.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel7.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel7.Image")));
            this.consoleLabel7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel7.ImageAlign")));
            this.consoleLabel7.ImageIndex = ((int)(resources.GetObject("consoleLabel7.ImageIndex")));
            this.consoleLabel7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel7.ImeMode")));
            this.consoleLabel7.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel7.Location")));
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel7.RightToLeft")));
            this.consoleLabel7.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel7.Size")));
            this.consoleLabel7.TabIndex = ((int)(resources.GetObject("consoleLabel7.TabIndex")));
            this.consoleLabel7.Text = resources.GetString("consoleLabel7.Text");
            this.consoleLabel7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel7.TextAlign")));
            this.consoleLabel7.Visible = ((bool)(resources.GetObject("consoleLabel7.Visible")));
            this.consoleLabel7.WordWrap = false;
            // 
            // peakNoise
            // 
            this.peakNoise.AccessibleDescription = resources.GetString("peakNoise.AccessibleDescription");
            this.peakNoise.AccessibleName = resources.GetString("peakNoise.AccessibleName");
            this.peakNoise.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("peakNoise.Anchor")));
            this.peakNoise.AutoSize = ((bool)(resources.GetObject("peakNoise.AutoSize")));
            this.peakNoise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.peakNoise.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.peakNoise.ConsoleFontStyle = ElveZa.FontStyleType.TableContentNumber;
            this.peakNoise.DecimalPlaces = 4;
            this.peakNoise.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("peakNoise.Dock")));
            this.peakNoise.Enabled = ((bool)(resources.GetObject("peakNoise.Enabled")));
            this.peakNoise.Exclusive = false;
            this.peakNoise.Font = ((System.Drawing.Font)(resources.GetObject("peakNoise.Font")));
            this.peakNoise.ForeColor = System.Drawing.Color.Navy;
            this.peakNoise.Image = ((System.Drawing.Image)(resources.GetObject("peakNoise.Image")));
            this.peakNoise.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("peakNoise.ImageAlign")));
            this.peakNoise.ImageIndex = ((int)(resources.GetObject("peakNoise.ImageIndex")));
            this.peakNoise.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("peakNoise.ImeMode")));
            this.peakNoise.Location = ((System.Drawing.Point)(resources.GetObject("peakNoise.Location")));
            this.peakNoise.Name = "peakNoise";
            this.peakNoise.Offline = false;
            this.peakNoise.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("peakNoise.RightToLeft")));
            this.peakNoise.Size = ((System.Drawing.Size)(resources.GetObject("peakNoise.Size")));
            this.peakNoise.TabIndex = ((int)(resources.GetObject("peakNoise.TabIndex")));
            this.peakNoise.Text = resources.GetString("peakNoise.Text");
            this.peakNoise.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("peakNoise.TextAlign")));
            this.peakNoise.Visible = ((bool)(resources.GetObject("peakNoise.Visible")));
            this.peakNoise.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.AccessibleDescription = resources.GetString("consoleLabel2.AccessibleDescription");
            this.consoleLabel2.AccessibleName = resources.GetString("consoleLabel2.AccessibleName");
            this.consoleLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel2.Anchor")));
            this.consoleLabel2.AutoSize = ((bool)(resources.GetObject("consoleLabel2.AutoSize")));
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.TableTitle;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel2.Dock")));
            this.consoleLabel2.Enabled = ((bool)(resources.GetObject("consoleLabel2.Enabled")));
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel2.Font")));
            this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel2.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel2.Image")));
            this.consoleLabel2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel2.ImageAlign")));
            this.consoleLabel2.ImageIndex = ((int)(resources.GetObject("consoleLabel2.ImageIndex")));
            this.consoleLabel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel2.ImeMode")));
            this.consoleLabel2.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel2.Location")));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel2.RightToLeft")));
            this.consoleLabel2.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel2.Size")));
            this.consoleLabel2.TabIndex = ((int)(resources.GetObject("consoleLabel2.TabIndex")));
            this.consoleLabel2.Text = resources.GetString("consoleLabel2.Text");
            this.consoleLabel2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel2.TextAlign")));
            this.consoleLabel2.Visible = ((bool)(resources.GetObject("consoleLabel2.Visible")));
            this.consoleLabel2.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.AccessibleDescription = resources.GetString("printButton.AccessibleDescription");
            this.printButton.AccessibleName = resources.GetString("printButton.AccessibleName");
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("printButton.Anchor")));
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("printButton.BackgroundImage")));
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonR;
            this.printButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("printButton.Dock")));
            this.printButton.Enabled = ((bool)(resources.GetObject("printButton.Enabled")));
            this.printButton.Exclusive = false;
            this.printButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("printButton.FlatStyle")));
            this.printButton.Font = ((System.Drawing.Font)(resources.GetObject("printButton.Font")));
            this.printButton.ForeColor = System.Drawing.Color.Black;
            this.printButton.HasError = false;
            this.printButton.Image = ((System.Drawing.Image)(resources.GetObject("printButton.Image")));
            this.printButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("printButton.ImageAlign")));
            this.printButton.ImageIndex = ((int)(resources.GetObject("printButton.ImageIndex")));
            this.printButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("printButton.ImeMode")));
            this.printButton.Location = ((System.Drawing.Point)(resources.GetObject("printButton.Location")));
            this.printButton.Name = "printButton";
            this.printButton.Offline = false;
            this.printButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("printButton.RightToLeft")));
            this.printButton.Size = ((System.Drawing.Size)(resources.GetObject("printButton.Size")));
            this.printButton.TabIndex = ((int)(resources.GetObject("printButton.TabIndex")));
            this.printButton.Text = resources.GetString("printButton.Text");
            this.printButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("printButton.TextAlign")));
            this.printButton.ToolTip = "";
            this.printButton.Visible = ((bool)(resources.GetObject("printButton.Visible")));
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.AccessibleDescription = resources.GetString("consoleLabel5.AccessibleDescription");
            this.consoleLabel5.AccessibleName = resources.GetString("consoleLabel5.AccessibleName");
            this.consoleLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel5.Anchor")));
            this.consoleLabel5.AutoSize = ((bool)(resources.GetObject("consoleLabel5.AutoSize")));
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.TableHeader;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel5.Dock")));
            this.consoleLabel5.Enabled = ((bool)(resources.GetObject("consoleLabel5.Enabled")));
            this.consoleLabel5.Exclusive = false;
            this.consoleLabel5.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel5.Font")));
            this.consoleLabel5.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel5.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel5.Image")));
            this.consoleLabel5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel5.ImageAlign")));
            this.consoleLabel5.ImageIndex = ((int)(resources.GetObject("consoleLabel5.ImageIndex")));
            this.consoleLabel5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel5.ImeMode")));
            this.consoleLabel5.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel5.Location")));
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel5.RightToLeft")));
            this.consoleLabel5.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel5.Size")));
            this.consoleLabel5.TabIndex = ((int)(resources.GetObject("consoleLabel5.TabIndex")));
            this.consoleLabel5.Text = resources.GetString("consoleLabel5.Text");
            this.consoleLabel5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel5.TextAlign")));
            this.consoleLabel5.Visible = ((bool)(resources.GetObject("consoleLabel5.Visible")));
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel45
            // 
            this.consoleLabel45.AccessibleDescription = resources.GetString("consoleLabel45.AccessibleDescription");
            this.consoleLabel45.AccessibleName = resources.GetString("consoleLabel45.AccessibleName");
            this.consoleLabel45.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel45.Anchor")));
            this.consoleLabel45.AutoSize = ((bool)(resources.GetObject("consoleLabel45.AutoSize")));
            this.consoleLabel45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel45.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel45.ConsoleFontStyle = ElveZa.FontStyleType.TableHeader;
            this.consoleLabel45.DecimalPlaces = -1;
            this.consoleLabel45.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel45.Dock")));
            this.consoleLabel45.Enabled = ((bool)(resources.GetObject("consoleLabel45.Enabled")));
            this.consoleLabel45.Exclusive = false;
            this.consoleLabel45.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel45.Font")));
            this.consoleLabel45.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel45.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel45.Image")));
            this.consoleLabel45.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel45.ImageAlign")));
            this.consoleLabel45.ImageIndex = ((int)(resources.GetObject("consoleLabel45.ImageIndex")));
            this.consoleLabel45.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel45.ImeMode")));
            this.consoleLabel45.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel45.Location")));
            this.consoleLabel45.Name = "consoleLabel45";
            this.consoleLabel45.Offline = false;
            this.consoleLabel45.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel45.RightToLeft")));
            this.consoleLabel45.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel45.Size")));
            this.consoleLabel45.TabIndex = ((int)(resources.GetObject("consoleLabel45.TabIndex")));
            this.consoleLabel45.Text = resources.GetString("consoleLabel45.Text");
            this.consoleLabel45.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel45.TextAlign")));
            this.consoleLabel45.Visible = ((bool)(resources.GetObject("consoleLabel45.Visible")));
            this.consoleLabel45.WordWrap = false;
            // 
            // totalDrift
            // 
            this.totalDrift.AccessibleDescription = resources.GetString("totalDrift.AccessibleDescription");
            this.totalDrift.AccessibleName = resources.GetString("totalDrift.AccessibleName");
            this.totalDrift.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("totalDrift.Anchor")));
            this.totalDrift.AutoSize = ((bool)(resources.GetObject("totalDrift.AutoSize")));
            this.totalDrift.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.totalDrift.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.totalDrift.ConsoleFontStyle = ElveZa.FontStyleType.TableContentNumber;
            this.totalDrift.DecimalPlaces = 4;
            this.totalDrift.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("totalDrift.Dock")));
            this.totalDrift.Enabled = ((bool)(resources.GetObject("totalDrift.Enabled")));
            this.totalDrift.Exclusive = false;
            this.totalDrift.Font = ((System.Drawing.Font)(resources.GetObject("totalDrift.Font")));
            this.totalDrift.ForeColor = System.Drawing.Color.Navy;
            this.totalDrift.Image = ((System.Drawing.Image)(resources.GetObject("totalDrift.Image")));
            this.totalDrift.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("totalDrift.ImageAlign")));
            this.totalDrift.ImageIndex = ((int)(resources.GetObject("totalDrift.ImageIndex")));
            this.totalDrift.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("totalDrift.ImeMode")));
            this.totalDrift.Location = ((System.Drawing.Point)(resources.GetObject("totalDrift.Location")));
            this.totalDrift.Name = "totalDrift";
            this.totalDrift.Offline = false;
            this.totalDrift.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("totalDrift.RightToLeft")));
            this.totalDrift.Size = ((System.Drawing.Size)(resources.GetObject("totalDrift.Size")));
            this.totalDrift.TabIndex = ((int)(resources.GetObject("totalDrift.TabIndex")));
            this.totalDrift.Text = resources.GetString("totalDrift.Text");
            this.totalDrift.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("totalDrift.TextAlign")));
            this.totalDrift.Visible = ((bool)(resources.GetObject("totalDrift.Visible")));
            this.totalDrift.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.AccessibleDescription = resources.GetString("consoleLabel4.AccessibleDescription");
            this.consoleLabel4.AccessibleName = resources.GetString("consoleLabel4.AccessibleName");
            this.consoleLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel4.Anchor")));
            this.consoleLabel4.AutoSize = ((bool)(resources.GetObject("consoleLabel4.AutoSize")));
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.TableHeaderSubHeader;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel4.Dock")));
            this.consoleLabel4.Enabled = ((bool)(resources.GetObject("consoleLabel4.Enabled")));
            this.consoleLabel4.Exclusive = false;
            this.consoleLabel4.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel4.Font")));
            this.consoleLabel4.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel4.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel4.Image")));
            this.consoleLabel4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel4.ImageAlign")));
            this.consoleLabel4.ImageIndex = ((int)(resources.GetObject("consoleLabel4.ImageIndex")));
            this.consoleLabel4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel4.ImeMode")));
            this.consoleLabel4.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel4.Location")));
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel4.RightToLeft")));
            this.consoleLabel4.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel4.Size")));
            this.consoleLabel4.TabIndex = ((int)(resources.GetObject("consoleLabel4.TabIndex")));
            this.consoleLabel4.Text = resources.GetString("consoleLabel4.Text");
            this.consoleLabel4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel4.TextAlign")));
            this.consoleLabel4.Visible = ((bool)(resources.GetObject("consoleLabel4.Visible")));
            this.consoleLabel4.WordWrap = false;
            // 
            // parmsPanel
            // 
            this.parmsPanel.AccessibleDescription = resources.GetString("parmsPanel.AccessibleDescription");
            this.parmsPanel.AccessibleName = resources.GetString("parmsPanel.AccessibleName");
            this.parmsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("parmsPanel.Anchor")));
            this.parmsPanel.AutoScroll = ((bool)(resources.GetObject("parmsPanel.AutoScroll")));
            this.parmsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("parmsPanel.AutoScrollMargin")));
            this.parmsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("parmsPanel.AutoScrollMinSize")));
            this.parmsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.parmsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("parmsPanel.BackgroundImage")));
            this.parmsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.parmsPanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.parmsPanel.Controls.Add(this.consoleLabel1);
            this.parmsPanel.Controls.Add(this.label10);
            this.parmsPanel.Controls.Add(this.testSelectInput);
            this.parmsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("parmsPanel.Dock")));
            this.parmsPanel.Enabled = ((bool)(resources.GetObject("parmsPanel.Enabled")));
            this.parmsPanel.Exclusive = false;
            this.parmsPanel.Font = ((System.Drawing.Font)(resources.GetObject("parmsPanel.Font")));
            this.parmsPanel.ForeColor = System.Drawing.Color.Red;
            this.parmsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("parmsPanel.ImeMode")));
            this.parmsPanel.Location = ((System.Drawing.Point)(resources.GetObject("parmsPanel.Location")));
            this.parmsPanel.Name = "parmsPanel";
            this.parmsPanel.Offline = false;
            this.parmsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("parmsPanel.RightToLeft")));
            this.parmsPanel.Size = ((System.Drawing.Size)(resources.GetObject("parmsPanel.Size")));
            this.parmsPanel.TabIndex = ((int)(resources.GetObject("parmsPanel.TabIndex")));
            this.parmsPanel.Text = resources.GetString("parmsPanel.Text");
            this.parmsPanel.Visible = ((bool)(resources.GetObject("parmsPanel.Visible")));
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.AccessibleDescription = resources.GetString("consoleLabel1.AccessibleDescription");
            this.consoleLabel1.AccessibleName = resources.GetString("consoleLabel1.AccessibleName");
            this.consoleLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel1.Anchor")));
            this.consoleLabel1.AutoSize = ((bool)(resources.GetObject("consoleLabel1.AutoSize")));
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.TableHeaderSubHeader;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel1.Dock")));
            this.consoleLabel1.Enabled = ((bool)(resources.GetObject("consoleLabel1.Enabled")));
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel1.Font")));
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel1.Image")));
            this.consoleLabel1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel1.ImageAlign")));
            this.consoleLabel1.ImageIndex = ((int)(resources.GetObject("consoleLabel1.ImageIndex")));
            this.consoleLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel1.ImeMode")));
            this.consoleLabel1.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel1.Location")));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel1.RightToLeft")));
            this.consoleLabel1.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel1.Size")));
            this.consoleLabel1.TabIndex = ((int)(resources.GetObject("consoleLabel1.TabIndex")));
            this.consoleLabel1.Text = resources.GetString("consoleLabel1.Text");
            this.consoleLabel1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel1.TextAlign")));
            this.consoleLabel1.Visible = ((bool)(resources.GetObject("consoleLabel1.Visible")));
            this.consoleLabel1.WordWrap = false;
            // 
            // label10
            // 
            this.label10.AccessibleDescription = resources.GetString("label10.AccessibleDescription");
            this.label10.AccessibleName = resources.GetString("label10.AccessibleName");
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label10.Anchor")));
            this.label10.AutoSize = ((bool)(resources.GetObject("label10.AutoSize")));
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.label10.ConsoleFontStyle = ElveZa.FontStyleType.TableTitle;
            this.label10.DecimalPlaces = -1;
            this.label10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label10.Dock")));
            this.label10.Enabled = ((bool)(resources.GetObject("label10.Enabled")));
            this.label10.Exclusive = false;
            this.label10.Font = ((System.Drawing.Font)(resources.GetObject("label10.Font")));
            this.label10.ForeColor = System.Drawing.Color.SlateGray;
            this.label10.Image = ((System.Drawing.Image)(resources.GetObject("label10.Image")));
            this.label10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.ImageAlign")));
            this.label10.ImageIndex = ((int)(resources.GetObject("label10.ImageIndex")));
            this.label10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label10.ImeMode")));
            this.label10.Location = ((System.Drawing.Point)(resources.GetObject("label10.Location")));
            this.label10.Name = "label10";
            this.label10.Offline = false;
            this.label10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label10.RightToLeft")));
            this.label10.Size = ((System.Drawing.Size)(resources.GetObject("label10.Size")));
            this.label10.TabIndex = ((int)(resources.GetObject("label10.TabIndex")));
            this.label10.Text = resources.GetString("label10.Text");
            this.label10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.TextAlign")));
            this.label10.Visible = ((bool)(resources.GetObject("label10.Visible")));
            this.label10.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.AccessibleDescription = resources.GetString("consoleLabel3.AccessibleDescription");
            this.consoleLabel3.AccessibleName = resources.GetString("consoleLabel3.AccessibleName");
            this.consoleLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel3.Anchor")));
            this.consoleLabel3.AutoSize = ((bool)(resources.GetObject("consoleLabel3.AutoSize")));
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.ChartLeadIn;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.TableHeaderSubHeader;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel3.Dock")));
            this.consoleLabel3.Enabled = ((bool)(resources.GetObject("consoleLabel3.Enabled")));
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel3.Font")));
            this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel3.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel3.Image")));
            this.consoleLabel3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel3.ImageAlign")));
            this.consoleLabel3.ImageIndex = ((int)(resources.GetObject("consoleLabel3.ImageIndex")));
            this.consoleLabel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel3.ImeMode")));
            this.consoleLabel3.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel3.Location")));
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel3.RightToLeft")));
            this.consoleLabel3.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel3.Size")));
            this.consoleLabel3.TabIndex = ((int)(resources.GetObject("consoleLabel3.TabIndex")));
            this.consoleLabel3.Text = resources.GetString("consoleLabel3.Text");
            this.consoleLabel3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel3.TextAlign")));
            this.consoleLabel3.Visible = ((bool)(resources.GetObject("consoleLabel3.Visible")));
            this.consoleLabel3.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.AccessibleDescription = resources.GetString("resultsButton.AccessibleDescription");
            this.resultsButton.AccessibleName = resources.GetString("resultsButton.AccessibleName");
            this.resultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resultsButton.Anchor")));
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resultsButton.BackgroundImage")));
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonR;
            this.resultsButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resultsButton.Dock")));
            this.resultsButton.Enabled = ((bool)(resources.GetObject("resultsButton.Enabled")));
            this.resultsButton.Exclusive = false;
            this.resultsButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("resultsButton.FlatStyle")));
            this.resultsButton.Font = ((System.Drawing.Font)(resources.GetObject("resultsButton.Font")));
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.Image = ((System.Drawing.Image)(resources.GetObject("resultsButton.Image")));
            this.resultsButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resultsButton.ImageAlign")));
            this.resultsButton.ImageIndex = ((int)(resources.GetObject("resultsButton.ImageIndex")));
            this.resultsButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resultsButton.ImeMode")));
            this.resultsButton.Location = ((System.Drawing.Point)(resources.GetObject("resultsButton.Location")));
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resultsButton.RightToLeft")));
            this.resultsButton.Size = ((System.Drawing.Size)(resources.GetObject("resultsButton.Size")));
            this.resultsButton.TabIndex = ((int)(resources.GetObject("resultsButton.TabIndex")));
            this.resultsButton.Text = resources.GetString("resultsButton.Text");
            this.resultsButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resultsButton.TextAlign")));
            this.resultsButton.ToolTip = "";
            this.resultsButton.Visible = ((bool)(resources.GetObject("resultsButton.Visible")));
            // 
            // segPeakNoise
            // 
            this.segPeakNoise.AccessibleDescription = resources.GetString("segPeakNoise.AccessibleDescription");
            this.segPeakNoise.AccessibleName = resources.GetString("segPeakNoise.AccessibleName");
            this.segPeakNoise.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("segPeakNoise.Anchor")));
            this.segPeakNoise.AutoSize = ((bool)(resources.GetObject("segPeakNoise.AutoSize")));
            this.segPeakNoise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.segPeakNoise.ConsoleBackStyle = ElveZa.BackgroundStyleType.TableTitle;
            this.segPeakNoise.ConsoleFontStyle = ElveZa.FontStyleType.TableContentNumber;
            this.segPeakNoise.DecimalPlaces = 4;
            this.segPeakNoise.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("segPeakNoise.Dock")));
            this.segPeakNoise.Enabled = ((bool)(resources.GetObject("segPeakNoise.Enabled")));
            this.segPeakNoise.Exclusive = false;
            this.segPeakNoise.Font = ((System.Drawing.Font)(resources.GetObject("segPeakNoise.Font")));
            this.segPeakNoise.ForeColor = System.Drawing.Color.Navy;
            this.segPeakNoise.Image = ((System.Drawing.Image)(resources.GetObject("segPeakNoise.Image")));
            this.segPeakNoise.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("segPeakNoise.ImageAlign")));
            this.segPeakNoise.ImageIndex = ((int)(resources.GetObject("segPeakNoise.ImageIndex")));
            this.segPeakNoise.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("segPeakNoise.ImeMode")));
            this.segPeakNoise.Location = ((System.Drawing.Point)(resources.GetObject("segPeakNoise.Location")));
            this.segPeakNoise.Name = "segPeakNoise";
            this.segPeakNoise.Offline = false;
            this.segPeakNoise.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("segPeakNoise.RightToLeft")));
            this.segPeakNoise.Size = ((System.Drawing.Size)(resources.GetObject("segPeakNoise.Size")));
            this.segPeakNoise.TabIndex = ((int)(resources.GetObject("segPeakNoise.TabIndex")));
            this.segPeakNoise.Text = resources.GetString("segPeakNoise.Text");
            this.segPeakNoise.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("segPeakNoise.TextAlign")));
            this.segPeakNoise.Visible = ((bool)(resources.GetObject("segPeakNoise.Visible")));
            this.segPeakNoise.WordWrap = false;
            // 
            // ELSDAnalogNoiseAndDrift
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.closeButton;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.functionState);
            this.Controls.Add(this.consoleLabel3);
            this.Controls.Add(this.parmsPanel);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.startStopButton);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ELSDAnalogNoiseAndDrift";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Activated += new System.EventHandler(this.ELSDNoiseAndDrift_Activated);
            this.Deactivate += new System.EventHandler(this.ELSDNoiseAndDrift_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.testSelectInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rmsNoise)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.snr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentRmsNoiseLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentRmsNoise)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentDrift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakNoise)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalDrift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parmsPanel)).EndInit();
            this.parmsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segPeakNoise)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion // Component Designer generated code

		#region Dispose protocol
				
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose call, while
			// base.Dispose runs in both cases.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
        }

        #endregion  // Dispose protocol       
		
		#region Overridable methods

        /// <summary>
        /// This method kicks off the diag.
        /// </summary>
        /// <returns></returns>
        protected override bool Start()
        {
            // Printing stays off until DisplayResults shows new values, so a print never pairs the
            // new test name set below with the previous test's XML.
            printButton.Enabled = false;

            bool success = false;
            // Any index other than 0 or 1 leaves success false, so no remote test runs and the
            // start reports failure.
            switch (testSelectInput.SelectedIndex)
            {
                case 0:
                    testName = NOISETEST;
                    success = iRemoteELSD.PerformNoiseTest();
                    break;
                case 1:
                    testName = DRIFTTEST;
                    success = iRemoteELSD.PerformDriftTest();
                    break;
            }

            return success;
        }

        /// <summary>
        /// This method sets the labels to empty.
        /// </summary>
        protected override void ClearResults()
        {
            // Blanks the seven value labels that DisplayResults fills; the caption labels keep
            // their text.
            totalDrift.Text = "";  
            rmsNoise.Text = "";
            peakNoise.Text = "";
            segmentDrift.Text = "";  
            segmentRmsNoise.Text = "";
            segPeakNoise.Text = "";
            snr.Text = "";
        
        }

        /// <summary>
        /// Gets the current detector status.
        /// </summary>
        /// <returns></returns>
        protected override Queue GetStatusAndData()
        {
            // Each poll yields a queue holding a single element, the detector's current status XML
            // string.
            Queue data = new Queue();

            // Each element of the queue contains a XML string with the update data.
            // Get status from the detector.
            data.Enqueue(iRemoteELSD.ELSDStatusXml);
            return data;
        }

        protected override void InstrumentAbort()
        {
            iRemoteELSD.ResetELSD();
        }

        /// <summary>
        /// Each of the seven child elements must be present under resultsRoot: a missing one makes
        /// the indexer return null, and the InnerText access throws before the print button is
        /// re-enabled.
        /// </summary>
        protected override void DisplayResults(XmlNode resultsRoot)
        {
            // The raw XML is stored before any label is set, so printing later works on the same
            // document that was parsed here.
            xmlResult = resultsRoot.OuterXml;
            totalDrift.Text = resultsRoot["Drift"].InnerText;  
            rmsNoise.Text = resultsRoot["RmsNoise"].InnerText;
            peakNoise.Text = resultsRoot["PeakNoise"].InnerText;
            segmentDrift.Text = resultsRoot["SegDrift"].InnerText;
            segmentRmsNoise.Text = resultsRoot["SegRmsNoise"].InnerText;
            segPeakNoise.Text = resultsRoot["SegPeakNoise"].InnerText;
            snr.Text = resultsRoot["SNR"].InnerText;
            printButton.Enabled = true;
        }

        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            // Reads the dropdown index as it stands now, so it must match the index Start used;
            // OnDiagStarted disables the dropdown and OnDiagStopped re-enables it, which keeps the
            // index fixed between those calls.
            switch (testSelectInput.SelectedIndex)
            {
                case 0:
                    iRemoteELSD.GetNoiseTestResults(out resultsXml);
                    break;
                case 1:
                    iRemoteELSD.GetDriftTestResults(out resultsXml);
                    break;
                // An unknown index yields an empty string, yet xmlResults below is still set to
                // true.
                default:
                    resultsXml = "";
                    break;
            };

            xmlResults = true;
        }

        protected override void OnDiagStarted()
        {
            testSelectInput.Enabled = false;
        }

        protected override void OnDiagStopped()
        {
            testSelectInput.Enabled = true;
        }

        protected override void OnDiagResultsAvailable()
        {
            if (!bShowResults)
                resultsButton_Click(this, new EventArgs());
        }
        #endregion // Overridable methods

        #region Event Handlers

        private void printButton_Click(object sender, System.EventArgs e)
        {
            // If xmlResult fails to parse, XmlToText returns it unchanged, so the raw XML is
            // printed instead of formatted text.
            String textIn = XmlToText(xmlResult);
            Print(testName, textIn);

    
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {
        }

        private void startStopButton_Click(object sender, System.EventArgs e)
        {

        }

		/// <summary>
		/// Keeps FunctionName and FunctionNameToLog matched to the chosen test; any other index
		/// leaves the previous names in place.
		/// </summary>
		private void testSelectInput_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (testSelectInput.SelectedIndex)
			{
				case 0:
					this.FunctionName = NOISETEST;
					this.FunctionNameToLog = NOISETEST;
					break;
				case 1:
					this.FunctionName = DRIFTTEST;
					this.FunctionNameToLog = DRIFTTEST;
                   
                    break;
           }		
		}

        #endregion // Event Handlers

        #region XML to Text

        /// <summary>
        /// Formats the seven result values into text through localized format strings, in the same
        /// order DisplayResults fills the labels. On any failure, such as malformed XML, a missing
        /// element or a bad format string, the exception is logged and the input string comes back
        /// unchanged.
        /// </summary>
        public static string XmlToText( string xmlIn) 
    	{
            try
            {
                XmlDocument xmlDocDetector = new XmlDocument();
                // With no resolver, loading fetches no external DTDs or entities.
                xmlDocDetector.XmlResolver = null;

                xmlDocDetector.LoadXml(xmlIn);

                XmlNode root = xmlDocDetector.DocumentElement;
                StringBuilder sb = new StringBuilder();
                // The title comes first, then each value through its own format string, which
                // receives the element's text as argument 0.
                sb.Append(Resources.GetString("ELSDDetectorNoiseAndDrift_ResultsTitle"));
                sb.AppendFormat(Resources.GetString("ELSDDetectorNoiseAndDrift_ResultsDrift"), root["Drift"].InnerText);
                sb.AppendFormat(Resources.GetString("ELSDDetectorNoiseAndDrift_ResultsRmsNoise"), root["RmsNoise"].InnerText);
                sb.AppendFormat(Resources.GetString("ELSDDetectorNoiseAndDrift_ResultsPeakNoise"), root["PeakNoise"].InnerText);
                sb.AppendFormat(Resources.GetString("ELSDDetectorNoiseAndDrift_ResultsSegDrift"), root["SegDrift"].InnerText);
                sb.AppendFormat(Resources.GetString("ELSDDetectorNoiseAndDrift_ResultsSegRmsNoise"), root["SegRmsNoise"].InnerText);
                sb.AppendFormat(Resources.GetString("ELSDDetectorNoiseAndDrift_ResultsSegPeakNoise"), root["SegPeakNoise"].InnerText);
                sb.AppendFormat(Resources.GetString("ELSDDetectorNoiseAndDrift_ResultsSNR"), root["SNR"].InnerText);

                return sb.ToString();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }

            return xmlIn;
        }


        #endregion // XML to Text

        #region Form Activation

        /// <summary>
        /// Saves the current help ID before installing this dialog's own, so this order is needed
        /// for the Deactivate handler to restore the right one.
        /// </summary>
        private void ELSDNoiseAndDrift_Activated(object sender, System.EventArgs e)
        {
            // Note that this is ELSD specific - for the 2424.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(identityInfo, this, "noise_and_drift");
        }

        private void ELSDNoiseAndDrift_Deactivate(object sender, System.EventArgs e)
        {
            // Restores the help ID saved on activation; before the first activation both saved
            // values are null.
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

        #endregion // Form Activation
    }
}
