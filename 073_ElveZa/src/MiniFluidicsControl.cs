/*
 * Shows a small fluidics panel that mirrors a remote pump's state and passes user clicks on to it.
 * A host pushes readings in through the Set methods: flow rate, volume, syringe percent and time
 * remaining. SetStatus takes a numeric status code and picks button images, tooltips, enabled
 * states and the shared MSGlobals flags for it. SetStatus only reads cached fields, so syringe
 * percent, time remaining and the acquiring flag should be set before it is called. Start/stop and
 * flow-rate clicks go to the IRemoteMS given through RemoteInterface, while purge and refill
 * clicks go to static MSGlobals handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// MiniPumps control panel
	/// </summary>
	public class MiniFluidicsControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Remote pump interface; it stays null until RemoteInterface is assigned, and each click
		/// handler checks for null before calling it.
		/// </summary>
		private ElveZa.Remote.IRemoteMS iRemoteMS = null;
        private int currentFlowRate = 0;
		private int currentVolumeLeft = 0;
		/// <summary>
		/// Whole percent of syringe left; SyringeNotEmpty and IsRefillRequired read it to decide
		/// whether the start and refill buttons are enabled.
		/// </summary>
		private int currentSyringePercentRemaining = 0;
		/// <summary>
		/// Already converted by SetTimeRemaining, and shown with two decimals by
		/// AppendTimeRemainingToStatusText.
		/// </summary>
		private double currentSyringeTimeRemaining = 0;
		/// <summary>
		/// When true, SetStatus disables the user controls in the idle, purging, running and
		/// refilling cases.
		/// </summary>
		private bool isAcquiring = false;

		private System.Windows.Forms.ToolTip toolTip;
		private System.ComponentModel.IContainer components;
		private ElveZa.ConsoleButton refillButton;
		private ElveZa.ConsoleButton purgeButton;
		private ElveZa.ConsoleButton startStopInfusionButton;
		private ElveZa.ConsoleLabel statusLabel;
		private ElveZa.ConsoleLabel syringeFlowRateLabel;
		private ElveZa.ConsoleLabel fluidicsLabel;
		private ElveZa.ConsolePanel consolePanel1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiniFluidicsControl));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.refillButton = new ElveZa.ConsoleButton();
			this.purgeButton = new ElveZa.ConsoleButton();
			this.startStopInfusionButton = new ElveZa.ConsoleButton();
			this.statusLabel = new ElveZa.ConsoleLabel();
			this.syringeFlowRateLabel = new ElveZa.ConsoleLabel();
			this.consolePanel1 = new ElveZa.ConsolePanel();
			this.fluidicsLabel = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.refillButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopInfusionButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeFlowRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fluidicsLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // refillButton
            // 
            this.refillButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.refillButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyleTransparent;
            this.refillButton.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleFontStyleStandardButton;
            this.refillButton.Exclusive = false;
            this.refillButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.refillButton.ForeColor = System.Drawing.Color.Navy;
            this.refillButton.HasError = false;
            this.refillButton.Image = ((System.Drawing.Image)(resources.GetObject("refillButton.Image")));
            this.refillButton.Location = new System.Drawing.Point(52, 23);
            this.refillButton.Name = "refillButton";
            this.refillButton.Offline = false;
            this.refillButton.Size = new System.Drawing.Size(28, 28);
            this.refillButton.TabIndex = 215;
            this.refillButton.ToolTip = "";
            this.refillButton.UseVisualStyleBackColor = false;
            // 
            // purgeButton
            // 
            this.purgeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.purgeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyleTransparent;
            this.purgeButton.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleFontStyleStandardButton;
            this.purgeButton.Exclusive = false;
            this.purgeButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.purgeButton.ForeColor = System.Drawing.Color.Navy;
            this.purgeButton.HasError = false;
            this.purgeButton.Image = ((System.Drawing.Image)(resources.GetObject("purgeButton.Image")));
            this.purgeButton.Location = new System.Drawing.Point(86, 23);
            this.purgeButton.Name = "purgeButton";
            this.purgeButton.Offline = false;
            this.purgeButton.Size = new System.Drawing.Size(28, 28);
            this.purgeButton.TabIndex = 214;
            this.purgeButton.ToolTip = "";
            this.purgeButton.UseVisualStyleBackColor = false;
            // 
            // startStopInfusionButton
            // 
            this.startStopInfusionButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.startStopInfusionButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyleTransparent;
            this.startStopInfusionButton.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleFontStyleStandardButton;
            this.startStopInfusionButton.Exclusive = false;
            this.startStopInfusionButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.startStopInfusionButton.ForeColor = System.Drawing.Color.Navy;
            this.startStopInfusionButton.HasError = false;
            this.startStopInfusionButton.Image = ((System.Drawing.Image)(resources.GetObject("startStopInfusionButton.Image")));
            this.startStopInfusionButton.Location = new System.Drawing.Point(18, 23);
            this.startStopInfusionButton.Name = "startStopInfusionButton";
            this.startStopInfusionButton.Offline = false;
            this.startStopInfusionButton.Size = new System.Drawing.Size(28, 28);
            this.startStopInfusionButton.TabIndex = 213;
            this.startStopInfusionButton.ToolTip = "";
            this.startStopInfusionButton.UseVisualStyleBackColor = false;
            this.startStopInfusionButton.Click += new System.EventHandler(this.startStopInfusionButton_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.statusLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyleTransparent;
            this.statusLabel.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleFontStyleStandardButton;
            this.statusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.statusLabel.DecimalPlaces = 0;
            this.statusLabel.Exclusive = false;
            this.statusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.statusLabel.Location = new System.Drawing.Point(139, 3);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoLocalization;
            this.statusLabel.Offline = false;
            this.statusLabel.Size = new System.Drawing.Size(141, 16);
            this.statusLabel.TabIndex = 212;
            this.statusLabel.Text = "Idle";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.statusLabel.WordWrap = false;
            // 
            // syringeFlowRateLabel
            // 
            this.syringeFlowRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.syringeFlowRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyleTransparent;
            this.syringeFlowRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleFontStyleStandardMonitor;
            this.syringeFlowRateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.syringeFlowRateLabel.DecimalPlaces = 0;
            this.syringeFlowRateLabel.Exclusive = false;
            this.syringeFlowRateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.syringeFlowRateLabel.ForeColor = System.Drawing.Color.Navy;
            this.syringeFlowRateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.syringeFlowRateLabel.Location = new System.Drawing.Point(158, 29);
            this.syringeFlowRateLabel.Name = "syringeFlowRateLabel";
            this.syringeFlowRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoLocalization;
            this.syringeFlowRateLabel.Offline = false;
            this.syringeFlowRateLabel.Size = new System.Drawing.Size(104, 16);
            this.syringeFlowRateLabel.TabIndex = 211;
            this.syringeFlowRateLabel.Text = "0 µL/min";
            this.syringeFlowRateLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syringeFlowRateLabel.WordWrap = false;
            this.syringeFlowRateLabel.Click += new System.EventHandler(syringeFlowRateLabel_Click);
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyleTransparent;
            this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleFontStylePanelStandard;
            this.consolePanel1.Controls.Add(this.fluidicsLabel);
            this.consolePanel1.Controls.Add(this.statusLabel);
            this.consolePanel1.Controls.Add(this.syringeFlowRateLabel);
            this.consolePanel1.Controls.Add(this.refillButton);
            this.consolePanel1.Controls.Add(this.purgeButton);
            this.consolePanel1.Controls.Add(this.startStopInfusionButton);
            this.consolePanel1.Exclusive = false;
            this.consolePanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consolePanel1.ForeColor = System.Drawing.Color.Navy;
            this.consolePanel1.Location = new System.Drawing.Point(3, 3);
            this.consolePanel1.Name = "consolePanel1";
            this.consolePanel1.Offline = false;
            this.consolePanel1.RoundedCorners = true;
            this.consolePanel1.Size = new System.Drawing.Size(300, 64);
            this.consolePanel1.TabIndex = 217;
            // 
            // fluidicsLabel
            // 
            this.fluidicsLabel.AutoSize = true;
            this.fluidicsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.fluidicsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyleTransparent;
            this.fluidicsLabel.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleFontStylePanelControl;
            this.fluidicsLabel.DecimalPlaces = -1;
            this.fluidicsLabel.Exclusive = false;
            this.fluidicsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.fluidicsLabel.ForeColor = System.Drawing.Color.Navy;
            this.fluidicsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fluidicsLabel.Location = new System.Drawing.Point(3, 4);
            this.fluidicsLabel.Name = "fluidicsLabel";
            this.fluidicsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoLocalization;
            this.fluidicsLabel.Offline = false;
            this.fluidicsLabel.Size = new System.Drawing.Size(46, 13);
            this.fluidicsLabel.TabIndex = 275;
            this.fluidicsLabel.Text = "Fluidics";
            this.fluidicsLabel.WordWrap = false;
            // 
            // MiniFluidicsControl
            // 
            this.Controls.Add(this.consolePanel1);
            this.Name = "MiniFluidicsControl";
            this.Size = new System.Drawing.Size(303, 68);
            ((System.ComponentModel.ISupportInitialize)(this.refillButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopInfusionButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeFlowRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
            this.consolePanel1.ResumeLayout(false);
            this.consolePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fluidicsLabel)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Class Constructor
		/// <summary>
		/// Default constructor
		/// </summary>
		public MiniFluidicsControl()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// Hook up the static event handler for the purge button.
			this.purgeButton.Click += new EventHandler(MSGlobals.OnPurgeFluidics);
			// Hook up the static event handler for the refill button.
			this.refillButton.Click += new EventHandler(MSGlobals.OnRefillSyringe);
		}
		#endregion

		#region Member Properties
		/// <summary>
		/// The reference to the Remote interface being used by the pump
		/// </summary>
		/// <value>IRemoteMS instances</value>
		public ElveZa.Remote.IRemoteMS RemoteInterface
		{
			// Write-only; handlers read the field at click time, so the interface can be swapped
			// at any point.
			set { iRemoteMS = value; }
		}
		#endregion

		#region Class Helper Routines
		public void SetSyringePosition(double percentRemaining)
		{
			// Convert.ToInt32 rounds half to even, so 99.5 becomes 100 and 0.4 becomes 0, which
			// SyringeNotEmpty then treats as empty.
			this.currentSyringePercentRemaining = Convert.ToInt32(percentRemaining);
			
			// Out-of-range values are still stored in the field above; this check only guards the
			// step below.
			if (currentSyringePercentRemaining >= 0 && currentSyringePercentRemaining <= 100)
			{
				// Integer division puts the percent into steps of five, for example 47 gives 9 and
				// 100 gives 20.
				int syringeIndex = Convert.ToInt32(currentSyringePercentRemaining/5);
			}
		}

		public void SetTimeRemaining(double timeRemaining)
		{
			// Divides the incoming value by 60, so 150 becomes 2.5 and is later shown as "2.50".
			currentSyringeTimeRemaining = timeRemaining/60.0;
		}

		public void SetFlowRate(string flowRate)
		{
			// Text that is not a whole number, such as "12.5", throws before the label changes;
			// the label shows the string exactly as passed.
			currentFlowRate = Convert.ToInt32(flowRate);
            this.syringeFlowRateLabel.Text = flowRate + " " + Resources.GetString("Fluidics_FlowUnits");
		}

		public void SetVolumeLeft(string volumeLeft)
		{
			// Parsing as double first accepts decimal text, then rounds it, so "12.7" is stored as
			// 13.
			currentVolumeLeft = Convert.ToInt32(Convert.ToDouble(volumeLeft));
		}

		public void SetStatusText(string status)
		{
			this.statusLabel.Text = status;
		}

		public void SetStatus(int status)
		{
			// A status of 3 looks up the resource key "FluidicsStatus3".
			string statusString = "FluidicsStatus" + status.ToString();
			statusLabel.Text = Resources.GetString(statusString);

			// False during acquisition, so every case that uses it locks out user actions while
			// acquiring.
			bool enabled = !isAcquiring;

			switch(status)
			{
				// Not-initialised, not-connected and startup states disable every control and
				// clear all shared flags, but keep the start images on all three buttons.
				case 1: // STATUS_NOTINITILIALISED
				case 2: // STATUS_NOTCONNECTED
				case 8:	// STATUS_STARTUP
					EnableLabels(false);
                    this.SetFluidicsButtons(true, true, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				case 3: // STATUS_IDLE
					// Must come after the status text is set above, because it appends to that
					// text.
					AppendTimeRemainingToStatusText();
					EnableLabels(enabled);
					this.SetFluidicsButtons(true, true, true);
					// Start needs a syringe above 0 percent and refill needs one below 100, so at
					// exactly 100 only start is offered.
					this.startStopInfusionButton.Enabled = (enabled && this.SyringeNotEmpty());
					this.refillButton.Enabled = (enabled && this.IsRefillRequired());
					this.purgeButton.Enabled = enabled;
					this.syringeFlowRateLabel.Enabled = enabled;
					MSGlobals.refillAvailable = (enabled && this.IsRefillRequired());
					MSGlobals.purgeAvailable = enabled;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = enabled;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				case 4: // STATUS_PURGING
					EnableLabels(false);
					// The purge button shows its stop image and keeps the shared enabled value, so
					// a running purge can be stopped.
					this.SetFluidicsButtons(true , false, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = enabled;
					this.syringeFlowRateLabel.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = enabled;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = true;
					MSGlobals.isWashing = false;
					break;
				case 5: // STATUS_RUNNING
					AppendTimeRemainingToStatusText();
					EnableLabels(enabled);
					// While running, the start/stop button shows the stop image; the same toggle
					// click stops the flow.
					this.SetFluidicsButtons(false, true, true);
					this.startStopInfusionButton.Enabled = (enabled && this.SyringeNotEmpty());
					this.refillButton.Enabled = (enabled && this.IsRefillRequired());
					this.purgeButton.Enabled = enabled;
					this.syringeFlowRateLabel.Enabled = enabled;
					MSGlobals.refillAvailable = (enabled && this.IsRefillRequired());
					MSGlobals.purgeAvailable = enabled;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = enabled;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				case 6: // STATUS_ERROR
					EnableLabels(false);
					this.SetFluidicsButtons(true, true, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				case 7: // STATUS_REFILLING
					EnableLabels(enabled);
					// The refill button shows its stop image, and isRefilling is the only activity
					// flag raised here.
					this.SetFluidicsButtons(true, true, false);
					this.startStopInfusionButton.Enabled = (enabled && this.SyringeNotEmpty());
					this.refillButton.Enabled = (enabled && this.IsRefillRequired());
					this.purgeButton.Enabled = enabled;
					this.syringeFlowRateLabel.Enabled = enabled;
					MSGlobals.refillAvailable = (enabled && this.IsRefillRequired());
					MSGlobals.purgeAvailable = enabled;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = enabled;
					MSGlobals.isRefilling = true;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				// Unlike the other cases, this one does not call SetFluidicsButtons, so button
				// images and tooltips keep their last state.
				default: // Shut it all down
					EnableLabels(false);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					// STATUS_DIAGNOSTICS
					// STATUS_SYSTEMERROR
					// STATUS_SHUTDOWN
					// Disable all buttons
					break;		
			}
		}

		/// <summary>
		/// Changes only the flow-rate label; false switches it to the disabled monitor style and
		/// sets Exclusive.
		/// </summary>
		private void EnableLabels(bool enable)
		{
			if (enable)
			{
                this.syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.ConsoleFontStyleStandardMonitor;
			}
			else
			{
                this.syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.ConsoleFontStyleDisabledMonitor;
			}
			this.syringeFlowRateLabel.Exclusive = !enable;
		}

		private bool SyringeNotEmpty()
		{
			// Zero or any negative value counts as empty.
			return (this.currentSyringePercentRemaining > 0);
		}

		private bool IsRefillRequired()
		{
            // Any value of 100 or more counts as full, so refill is offered only from 0 to 99.
            return (this.currentSyringePercentRemaining < 100);
		}

		public void SetIsAcquiring(bool isAcquiring)
		{
			// Only stored here; the buttons change at the next SetStatus call.
			this.isAcquiring = isAcquiring;
		}

		private void SetFluidicsButtons(bool startInfusion, bool startPurge, bool startRefill)
		{
            // Images are loaded by full manifest resource name on each call, so renaming the files
            // or the default namespace would break these lookups.
            System.Reflection.Assembly myAssembly = this.GetType().Assembly;
            System.IO.Stream stream = null;

            // Each flag set to true picks the start image and tooltip, and false picks the
            // matching stop pair.
            if (startInfusion)
            {
                stream = myAssembly.GetManifestResourceStream(@"ElveZa.Images.FluidicsFlowStart.gif");
                this.startStopInfusionButton.Image = new Bitmap(stream);
                this.toolTip.SetToolTip(this.startStopInfusionButton, Resources.GetString("Fluidics_StartInfusion"));
            }
            else
            {
                stream = myAssembly.GetManifestResourceStream(@"ElveZa.Images.FluidicsFlowStop.gif");
                this.startStopInfusionButton.Image = new Bitmap(stream);
                this.toolTip.SetToolTip(this.startStopInfusionButton, Resources.GetString("Fluidics_StopInfusion"));
            }

            if (startPurge)
            {
                stream = myAssembly.GetManifestResourceStream(@"ElveZa.Images.FluidicsPurgeStart.gif");
                this.purgeButton.Image = new Bitmap(stream);
                this.toolTip.SetToolTip(this.purgeButton, Resources.GetString("Fluidics_Purge"));
            }
            else
            {
                stream = myAssembly.GetManifestResourceStream(@"ElveZa.Images.FluidicsPurgeStop.gif");
                this.purgeButton.Image = new Bitmap(stream);
                this.toolTip.SetToolTip(this.purgeButton, Resources.GetString("Fluidics_StopPurge"));
            }

            if (startRefill)
            {
                stream = myAssembly.GetManifestResourceStream(@"ElveZa.Images.FluidicsRefillStart.gif");
                this.refillButton.Image = new Bitmap(stream);
                this.toolTip.SetToolTip(this.refillButton, Resources.GetString("Fluidics_Refill"));
            }
            else
            {
                stream = myAssembly.GetManifestResourceStream(@"ElveZa.Images.FluidicsRefillStop.gif");
                this.refillButton.Image = new Bitmap(stream);
                this.toolTip.SetToolTip(this.refillButton, Resources.GetString("Fluidics_StopRefill"));
            }
        }

		private void AppendTimeRemainingToStatusText()
		{
			// Builds text such as "Idle - 2.50" followed by the localized time unit, and replaces
			// the label text with it.
			this.statusLabel.Text = this.statusLabel.Text + " - " + 
                string.Format("{0:0.00}", currentSyringeTimeRemaining) + " " + Resources.GetString("Fluidics_TimeRemainingUnits");
		}
		#endregion

		#region Click Event Handlers
		private void syringeFlowRateLabel_Click(object sender, System.EventArgs e)
		{
			SetFluidicsFlowRateForm flowRateForm = new SetFluidicsFlowRateForm();
			// The dialog opens with the cached flow rate as its starting value.
			flowRateForm.FlowRate = this.currentFlowRate;
			// Any result other than Cancel sends the form's rate to the pump, even if it was not
			// changed.
			if (flowRateForm.ShowDialog() != DialogResult.Cancel)
			{
				// If a new flow rate was entered, update the MS
				if (this.iRemoteMS != null)
				{
					this.iRemoteMS.FluidicsFlowRateChange(Convert.ToDouble(flowRateForm.FlowRate));
				}
			}
		}

		private void startStopInfusionButton_Click(object sender, System.EventArgs e)
		{
			if (this.iRemoteMS != null)
			{
				// A single toggle call, so the pump side decides whether to start or stop; the
				// button icon changes only at the next SetStatus.
				this.iRemoteMS.FluidicsStartStop();
			}
		}

		private void resetButton_Click(object sender, System.EventArgs e)
		{
			// As with the other handlers, nothing happens when no remote interface has been set.
			if (this.iRemoteMS != null)
			{
				this.iRemoteMS.FluidicsReset();
			}
		}
		#endregion
	}
}
