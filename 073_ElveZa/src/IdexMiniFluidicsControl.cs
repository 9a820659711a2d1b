/*
 * A WinForms panel that shows and drives a syringe fluidics unit. The host pushes readings in
 * through the Set methods: flow rates, flow state, syringe position, time remaining, volumes and
 * the acquiring flag. SetStatus then turns a numeric status code into status text, button icons,
 * tool tips and enabled states. User actions leave either through the IRemoteMS interface given
 * via RemoteInterface (start/stop infusion, flow-rate change) or through MSGlobals handlers
 * (purge, refill). SetStatus reads values stored by earlier Set calls, so position, time
 * remaining, volumes and the acquiring flag should be pushed before the status code they should
 * affect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
	public class IdexMiniFluidicsControl : System.Windows.Forms.UserControl
	{
		// UI elements
		private ConsoleButton refillButton;
		private ConsoleButton startStopInfusionButton;
		private ConsoleButton purgeButton;
		private System.Windows.Forms.ToolTip toolTip;
		private ConsoleLabel statusLabel;
		private ConsoleLabel syringeFlowRateLabel;
		private ConsoleLabel fluidicsLabel;

		// MS interface (RemoteControl)
		private IRemoteMS iRemoteMS = null;

		// Syringe data
		private double currentFlowRate = 0.0;
		/// <summary>
		/// Whole-number volumes parsed from strings. IsRefillRequired compares them: fill 500 and
		/// left 120 allows a refill, while equal values do not.
		/// </summary>
		private int currentFillVolume = 0;
		private int currentVolumeLeft = 0;
		
		// Flag if acquiring
		bool isAcquiring = false;
		/// <summary>
		/// Rounded percentage. SyringeNotEmpty needs it above zero, so 0.4 or 0.5 (banker's
		/// rounding gives 0) blocks starting infusion in status 7.
		/// </summary>
		private int currentSyringePercentRemaining = 0;
		/// <summary>
		/// Kept in minutes and shown with two decimals whenever SetStatus receives code 2 or 7.
		/// </summary>
		private double currentSyringeTimeRemaining = 0.0;

		ConsoleLabel LCFlowRateLabel;
		private string currentFlowState = "";
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel fluidicsFlowStateLabel;
		private ConsolePanel consolePanel1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Purge and refill clicks go to MSGlobals handlers, not to this control's remote
		/// interface. They can only be attached after InitializeComponent has created the buttons.
		/// </summary>
		public IdexMiniFluidicsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.purgeButton.Click += new System.EventHandler(MSGlobals.OnPurgeFluidics);
			this.refillButton.Click += new System.EventHandler(MSGlobals.OnRefillSyringe);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.refillButton = new ElveZa.ConsoleButton();
            this.purgeButton = new ElveZa.ConsoleButton();
            this.startStopInfusionButton = new ElveZa.ConsoleButton();
            this.statusLabel = new ElveZa.ConsoleLabel();
            this.syringeFlowRateLabel = new ElveZa.ConsoleLabel();
            this.consolePanel1 = new ElveZa.ConsolePanel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.fluidicsFlowStateLabel = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.LCFlowRateLabel = new ElveZa.ConsoleLabel();
            this.fluidicsLabel = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.refillButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopInfusionButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeFlowRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluidicsFlowStateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LCFlowRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluidicsLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // refillButton
            // 
            this.refillButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.refillButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.refillButton.ConsoleFontStyle = ElveZa.FontStyleType.ShowDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.refillButton.Exclusive = false;
            this.refillButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.refillButton.ForeColor = System.Drawing.Color.Navy;
            this.refillButton.HasError = false;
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
            this.purgeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.purgeButton.ConsoleFontStyle = ElveZa.FontStyleType.ShowDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.purgeButton.Exclusive = false;
            this.purgeButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.purgeButton.ForeColor = System.Drawing.Color.Navy;
            this.purgeButton.HasError = false;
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
            this.startStopInfusionButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.startStopInfusionButton.ConsoleFontStyle = ElveZa.FontStyleType.ShowDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.startStopInfusionButton.Exclusive = false;
            this.startStopInfusionButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.startStopInfusionButton.ForeColor = System.Drawing.Color.Navy;
            this.startStopInfusionButton.HasError = false;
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
            this.statusLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.statusLabel.ConsoleFontStyle = ElveZa.FontStyleType.ShowDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.statusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.statusLabel.DecimalPlaces = 0;
            this.statusLabel.Exclusive = false;
            this.statusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.statusLabel.Location = new System.Drawing.Point(139, 3);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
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
            this.syringeFlowRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.syringeFlowRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.WarnDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.Underline|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.syringeFlowRateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.syringeFlowRateLabel.DecimalPlaces = 1;
            this.syringeFlowRateLabel.Exclusive = false;
            this.syringeFlowRateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.syringeFlowRateLabel.ForeColor = System.Drawing.Color.Blue;
            this.syringeFlowRateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.syringeFlowRateLabel.Location = new System.Drawing.Point(208, 19);
            this.syringeFlowRateLabel.Name = "syringeFlowRateLabel";
            this.syringeFlowRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.syringeFlowRateLabel.Offline = false;
            this.syringeFlowRateLabel.Size = new System.Drawing.Size(89, 16);
            this.syringeFlowRateLabel.TabIndex = 211;
            this.syringeFlowRateLabel.Text = "0 µL/min";
            this.syringeFlowRateLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syringeFlowRateLabel.WordWrap = false;
            this.syringeFlowRateLabel.Click += new System.EventHandler(this.syringeFlowRateLabel_Click);
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.ColorTable|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.FontColor;
            this.consolePanel1.Controls.Add(this.consoleLabel3);
            this.consolePanel1.Controls.Add(this.fluidicsFlowStateLabel);
            this.consolePanel1.Controls.Add(this.consoleLabel2);
            this.consolePanel1.Controls.Add(this.consoleLabel1);
            this.consolePanel1.Controls.Add(this.LCFlowRateLabel);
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
            this.consolePanel1.Size = new System.Drawing.Size(300, 78);
            this.consolePanel1.TabIndex = 217;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.AutoSize = true;
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.Enabled|ElveZa.FontStyleType.UnderlineDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.Italic|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.consoleLabel3.Location = new System.Drawing.Point(120, 54);
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.Size = new System.Drawing.Size(82, 13);
            this.consoleLabel3.TabIndex = 280;
            this.consoleLabel3.Text = "LC Flow State";
            this.consoleLabel3.Visible = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // fluidicsFlowStateLabel
            // 
            this.fluidicsFlowStateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.fluidicsFlowStateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.fluidicsFlowStateLabel.ConsoleFontStyle = ElveZa.FontStyleType.WarnDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.Underline|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.fluidicsFlowStateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fluidicsFlowStateLabel.DecimalPlaces = 0;
            this.fluidicsFlowStateLabel.Exclusive = false;
            this.fluidicsFlowStateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.fluidicsFlowStateLabel.ForeColor = System.Drawing.Color.Blue;
            this.fluidicsFlowStateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fluidicsFlowStateLabel.Location = new System.Drawing.Point(205, 51);
            this.fluidicsFlowStateLabel.Name = "fluidicsFlowStateLabel";
            this.fluidicsFlowStateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.fluidicsFlowStateLabel.Offline = false;
            this.fluidicsFlowStateLabel.Size = new System.Drawing.Size(92, 16);
            this.fluidicsFlowStateLabel.TabIndex = 279;
            this.fluidicsFlowStateLabel.Text = "Flow State";
            this.fluidicsFlowStateLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fluidicsFlowStateLabel.Visible = false;
            this.fluidicsFlowStateLabel.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.AutoSize = true;
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Enabled|ElveZa.FontStyleType.UnderlineDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.Italic|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.consoleLabel2.Location = new System.Drawing.Point(121, 38);
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.Size = new System.Drawing.Size(78, 13);
            this.consoleLabel2.TabIndex = 278;
            this.consoleLabel2.Text = "LC Flow Rate";
            this.consoleLabel2.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.AutoSize = true;
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Enabled|ElveZa.FontStyleType.UnderlineDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.Italic|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.consoleLabel1.Location = new System.Drawing.Point(122, 22);
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.Size = new System.Drawing.Size(48, 13);
            this.consoleLabel1.TabIndex = 277;
            this.consoleLabel1.Text = "Fluidics";
            this.consoleLabel1.WordWrap = false;
            // 
            // LCFlowRateLabel
            // 
            this.LCFlowRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.LCFlowRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.LCFlowRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.WarnDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.Underline|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.LCFlowRateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LCFlowRateLabel.DecimalPlaces = 1;
            this.LCFlowRateLabel.Exclusive = false;
            this.LCFlowRateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.LCFlowRateLabel.ForeColor = System.Drawing.Color.Blue;
            this.LCFlowRateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LCFlowRateLabel.Location = new System.Drawing.Point(208, 35);
            this.LCFlowRateLabel.Name = "LCFlowRateLabel";
            this.LCFlowRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.LCFlowRateLabel.Offline = false;
            this.LCFlowRateLabel.Size = new System.Drawing.Size(89, 16);
            this.LCFlowRateLabel.TabIndex = 276;
            this.LCFlowRateLabel.Text = "0 mL/min";
            this.LCFlowRateLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.LCFlowRateLabel.WordWrap = false;
            // 
            // fluidicsLabel
            // 
            this.fluidicsLabel.AutoSize = true;
            this.fluidicsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.fluidicsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.fluidicsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Enabled|ElveZa.FontStyleType.UnderlineDisabled|ElveZa.FontStyleType.Bold|ElveZa.FontStyleType.Italic|ElveZa.FontStyleType.FontColor|ElveZa.FontStyleType.ColorTable;
            this.fluidicsLabel.DecimalPlaces = -1;
            this.fluidicsLabel.Exclusive = false;
            this.fluidicsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.fluidicsLabel.ForeColor = System.Drawing.Color.Navy;
            this.fluidicsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fluidicsLabel.Location = new System.Drawing.Point(3, 4);
            this.fluidicsLabel.Name = "fluidicsLabel";
            this.fluidicsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.fluidicsLabel.Offline = false;
            this.fluidicsLabel.Size = new System.Drawing.Size(48, 13);
            this.fluidicsLabel.TabIndex = 275;
            this.fluidicsLabel.Text = "Fluidics";
            this.fluidicsLabel.WordWrap = false;
            // 
            // IdexMiniFluidicsControl
            // 
            this.Controls.Add(this.consolePanel1);
            this.Name = "IdexMiniFluidicsControl";
            this.Size = new System.Drawing.Size(303, 81);
            ((System.ComponentModel.ISupportInitialize)(this.refillButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopInfusionButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeFlowRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
            this.consolePanel1.ResumeLayout(false);
            this.consolePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluidicsFlowStateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LCFlowRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluidicsLabel)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Write-only. Until it is assigned, the infusion and flow-rate actions do nothing, because
		/// their handlers check for null.
		/// </summary>
		public ElveZa.Remote.IRemoteMS RemoteInterface
		{
			set { iRemoteMS = value; }
		}

		/// <summary>
		/// The value is rounded to the nearest integer before it is stored: 42.6 becomes 43.
		/// </summary>
		public void SetSyringePosition( double percentRemaining )
		{
			// Store the syringe position so we can use it when acquisition is started
			this.currentSyringePercentRemaining = Convert.ToInt32(percentRemaining);

			// Whole units are 5%
			if ( this.currentSyringePercentRemaining >= 0 && this.currentSyringePercentRemaining <= 100 )
			{
				int numberOfArrayIncrements = Convert.ToInt32(this.currentSyringePercentRemaining/5);
			}
		}

		/// <summary>
		/// A value of 150 is stored as 2.5 and later shown as "2.50".
		/// </summary>
		public void SetTimeRemaining(double timeRemaining)
		{
			// Store the time remaining so we can use it when acquisition is started
			this.currentSyringeTimeRemaining = timeRemaining/60.0; //(convert time remaining to minutes)
		}

		public void SetFlowRate(string flowRate)
		{
			this.currentFlowRate = Convert.ToDouble(flowRate);
			this.syringeFlowRateLabel.Text = flowRate + " " + Resources.GetString("Fluidics_FlowUnits");
		}

		public void SetFlowState(string flowState)
		{
			this.currentFlowState = flowState;
			// The label starts hidden, so this text stays invisible until SetFlowStateVisible is
			// called.
			this.fluidicsFlowStateLabel.Text = flowState;
		}

		/// <summary>
		/// One-way: nothing here hides these labels again.
		/// </summary>
		public void SetFlowStateVisible()
		{
			this.fluidicsFlowStateLabel.Visible = true;
			this.consoleLabel3.Visible = true;
		}

		/// <summary>
		/// Updates the display only. No value is kept for later use.
		/// </summary>
		public void SetLCFlowRate(string flowRate)
		{
			this.LCFlowRateLabel.Text = flowRate + " " + Resources.GetString("LC_FlowUnits");
		}

		public void SetVolumeLeft(string volumeLeft)
		{
			// Parsed as a double and then rounded, so "12.7" becomes 13 and "12.5" becomes 12.
			this.currentVolumeLeft = Convert.ToInt32(Convert.ToDouble(volumeLeft));
		}

		public void SetFillVolume(string fillVolume)
		{
			this.currentFillVolume = Convert.ToInt32(Convert.ToDouble(fillVolume));
		}

		public void SetStatusText(string status)
		{
			this.statusLabel.Text = status;
		}

		public void SetStatus(int status)
		{
			// The status text is looked up by a key built from the code: 7 reads
			// "IdexFluidicsStatus7".
			string resourceStr = "IdexFluidicsStatus" + status.ToString();
			this.statusLabel.Text = Resources.GetString(resourceStr);

			// While acquiring, every enable below that depends on this flag stays false, so no
			// fluidics command can be started mid-acquisition.
			bool shouldSetControlStatesAssumingNoOtherOperationIsInProgress = !isAcquiring;

			// Codes 2, 3 and 4 each switch one button to its stop icon (infusion, refill, purge).
			// Code 7 alone can enable the label and all three buttons. Codes 10 and 4 can enable
			// purge, and code 3 refill. Every other case disables everything.
			switch (status)
			{
				case 0 :
					EnableLabels(false);
					SetFluidicsButtons(true, true, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					break;

				case 1 :
					EnableLabels(false);
					SetFluidicsButtons(true, true, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					break;

				// Infusion is running. The start/stop button keeps its enabled state unless
				// acquiring, so the user can stop it. The flow-rate label's Enabled is left as the
				// previous status set it.
				case 2 :
					EnableLabels(false);
					// Must follow the text assignment above, because it appends to whatever the
					// label now holds, using the last SetTimeRemaining value.
					AppendTimeRemainingToStatusText();
					// Restores the active style that EnableLabels(false) just replaced, so the
					// label looks clickable while infusing.
					this.syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.WarnDisabled | FontStyleType.Bold | FontStyleType.Underline | FontStyleType.FontColor | FontStyleType.ColorTable;
					this.syringeFlowRateLabel.Exclusive = !shouldSetControlStatesAssumingNoOtherOperationIsInProgress;
					SetFluidicsButtons(false, true, true);
					this.startStopInfusionButton.Enabled = shouldSetControlStatesAssumingNoOtherOperationIsInProgress;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					break;

				// The refill icon is in its stop form, and refill is the only action that may be
				// enabled.
				case 3 :
					EnableLabels(false);
					SetFluidicsButtons(true, true, false);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = shouldSetControlStatesAssumingNoOtherOperationIsInProgress;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					break;

				// The purge icon is in its stop form, and only purge may be enabled.
				case 4 :
					EnableLabels(false);
					SetFluidicsButtons(true, false, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = shouldSetControlStatesAssumingNoOtherOperationIsInProgress;
					this.syringeFlowRateLabel.Enabled = false;
					break;

				case 5 :
					EnableLabels(false);
					SetFluidicsButtons(true, true, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					break;

				case 6 :
					EnableLabels(false);
					SetFluidicsButtons(true, true, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					break;
				
				// Ready state. If not acquiring and the syringe reads 0%, start stays disabled
				// while purge is enabled. Refill is enabled only when the fill volume exceeds the
				// volume left.
				case 7 :
					EnableLabels(shouldSetControlStatesAssumingNoOtherOperationIsInProgress);
					AppendTimeRemainingToStatusText();
					SetFluidicsButtons(true, true, true);
					this.startStopInfusionButton.Enabled = (shouldSetControlStatesAssumingNoOtherOperationIsInProgress && SyringeNotEmpty());
					this.refillButton.Enabled = (shouldSetControlStatesAssumingNoOtherOperationIsInProgress && IsRefillRequired());
					this.purgeButton.Enabled = shouldSetControlStatesAssumingNoOtherOperationIsInProgress;
					// Enabled even while acquiring. In that case EnableLabels(false) has already
					// applied the disabled style and set Exclusive.
					this.syringeFlowRateLabel.Enabled = true;
					break;

				case 8 :
					EnableLabels(false);
					SetFluidicsButtons(true, true, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					break;

				// SetFluidicsButtons is not called, so the icons and tool tips stay as the
				// previous status left them.
				case 9 :
					EnableLabels(false);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					break;

				case 10 :
					EnableLabels(false);
					SetFluidicsButtons(true, true, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = shouldSetControlStatesAssumingNoOtherOperationIsInProgress;
					this.syringeFlowRateLabel.Enabled = false;
					break;

				default :
					EnableLabels(false);
					SetFluidicsButtons(true, true, true);
					this.startStopInfusionButton.Enabled = false;
					this.refillButton.Enabled = false;
					this.purgeButton.Enabled = false;
					this.syringeFlowRateLabel.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// Affects only the syringe flow-rate label. Exclusive is always set to the opposite of
		/// enable.
		/// </summary>
		private void EnableLabels(bool enable)
		{
			if (enable) {
				this.syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.WarnDisabled | FontStyleType.Bold | FontStyleType.Underline | FontStyleType.FontColor | FontStyleType.ColorTable;
			} else {
				this.syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.Disabled | FontStyleType.UnderlineDisabled | FontStyleType.Bold | FontStyleType.Italic;
			}
			this.syringeFlowRateLabel.Exclusive = !enable;
		}

		private bool SyringeNotEmpty()
		{
			return this.currentSyringePercentRemaining > 0;
		}

		private bool IsRefillRequired()
		{
			return this.currentFillVolume > this.currentVolumeLeft;
		}

		/// <summary>
		/// Only later SetStatus calls see the new flag; controls already shown are not
		/// re-evaluated.
		/// </summary>
		public void SetIsAcquiring( bool isAcquiring )
		{
			this.isAcquiring = isAcquiring;
		}

		/// <summary>
		/// For each flag, true loads the start icon and tool tip and false loads the stop pair.
		/// Each call re-reads all three images from embedded resources. A resource name that does
		/// not match makes GetManifestResourceStream return null, and the Bitmap constructor then
		/// throws.
		/// </summary>
		private void SetFluidicsButtons( bool startInfusion, bool startPurge, bool startRefill )
		{
			// Get the image from the resource
			System.Reflection.Assembly assembly = this.GetType().Assembly;
			System.IO.Stream manifestResourcestream = null;

			// start/stop infusion
			if ( startInfusion )
			{
				// Set the icon and tool tip to allow for starting infusion
				manifestResourcestream = assembly.GetManifestResourceStream("ElveZa.Images.FluidicsFlowStart.gif");
				this.startStopInfusionButton.Image = new Bitmap(manifestResourcestream);
				this.toolTip.SetToolTip(this.startStopInfusionButton, Resources.GetString("Fluidics_StartInfusion"));
			}
			else
			{
				// Set the icon and tool tip to allow for stoping infusion
				manifestResourcestream = assembly.GetManifestResourceStream("ElveZa.Images.FluidicsFlowStop.gif");
				this.startStopInfusionButton.Image = new Bitmap(manifestResourcestream);
				this.toolTip.SetToolTip(this.startStopInfusionButton, Resources.GetString("Fluidics_StopInfusion") );
			}

			// start/stop purge
			if ( startPurge )
			{
				// Set the icon and tool tip to allow for starting a purge
				manifestResourcestream = assembly.GetManifestResourceStream("ElveZa.Images.FluidicsPurgeStart.gif");
				this.purgeButton.Image = new Bitmap(manifestResourcestream);
				this.toolTip.SetToolTip(this.purgeButton, Resources.GetString("Fluidics_Purge"));
			}
			else
			{
				// Set the icon and tool tip to allow for stoping a purge
				manifestResourcestream = assembly.GetManifestResourceStream("ElveZa.Images.FluidicsPurgeStop.gif");
				this.purgeButton.Image = new Bitmap(manifestResourcestream);
				this.toolTip.SetToolTip(this.purgeButton, Resources.GetString("Fluidics_StopPurge"));
			}

			// start/stop refill
			if ( startRefill )
			{
				// Set the icon and tool tip to allow for starting a refill
				manifestResourcestream = assembly.GetManifestResourceStream("ElveZa.Images.FluidicsRefillStart.gif");
				this.refillButton.Image = new Bitmap(manifestResourcestream);
				this.toolTip.SetToolTip(this.refillButton, Resources.GetString("Fluidics_Refill"));
			}
			else
			{
				// Set the icon and tool tip to allow for stopping a refill
				manifestResourcestream = assembly.GetManifestResourceStream("ElveZa.Images.FluidicsRefillStop.gif");
				this.refillButton.Image = new Bitmap(manifestResourcestream);
				this.toolTip.SetToolTip(this.refillButton, Resources.GetString("Fluidics_StopRefill"));
			}
		}

		/// <summary>
		/// The result looks like "&lt;status&gt; - 2.50 &lt;units&gt;", with the decimal separator
		/// taken from the current culture.
		/// </summary>
		private void AppendTimeRemainingToStatusText()
		{
			this.statusLabel.Text =
				this.statusLabel.Text + " - " +
				string.Format("{0:0.00}", this.currentSyringeTimeRemaining) + " " +
				Resources.GetString("Fluidics_TimeRemainingUnits");
		}

		/// <summary>
		/// The dialog opens preset to the last stored rate, and any result other than Cancel sends
		/// the new rate. The label here is not updated; it changes only when the host calls
		/// SetFlowRate again.
		/// </summary>
		private void syringeFlowRateLabel_Click(object sender, System.EventArgs e)
		{
			SetFluidicsFlowRateForm setFlowRateForm = new SetFluidicsFlowRateForm();
			setFlowRateForm.FlowRate = this.currentFlowRate;
			if ( setFlowRateForm.ShowDialog() != System.Windows.Forms.DialogResult.Cancel )
			{
				if ( iRemoteMS != null )
				{
					iRemoteMS.FluidicsFlowRateChange( Convert.ToDouble(setFlowRateForm.FlowRate) );
				}
			}
		}

		/// <summary>
		/// A single toggle request. Whether infusion starts or stops is decided on the remote side.
		/// </summary>
		private void startStopInfusionButton_Click(object sender, System.EventArgs e)
		{
			if ( iRemoteMS != null )
			{
				iRemoteMS.FluidicsStartStop();
			}
		}

		/// <summary>
		/// Sends a reset request when a remote interface has been assigned.
		/// </summary>
		private void resetButton_Click(object sender, System.EventArgs e)
		{
			if ( iRemoteMS != null )
			{
				iRemoteMS.FluidicsReset();
			}
		}
	}
}
