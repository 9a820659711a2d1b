/*
 * Dialog that polls the automation server once a second while an instrument startup or shutdown is
 * pending and lets the user abort it. A RealtimeThread raises RealTimeThreadEvent to fetch status
 * and DisplayStatusDataEvent to show it on the UI thread. The display step hides the form once the
 * pending time falls to one second or less. Activation sets the captions for startup or shutdown,
 * the abort button resets the automation server, and closing the form stops the polling.
 * MakeInstance stores the form it creates in a static field that Instance returns.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	// Exposes a dialog that allows the reset of a stalled instrument startup/shutdown feature.
	public class AbortShutdown : System.Windows.Forms.Form
	{
		#region Initialization and termination

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AbortShutdown()
		{
			InitializeComponent();
		}
		public AbortShutdown(IRemoteAutomation iAuto)
		{
			InitializeComponent();
			iAutomation = iAuto;

			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.SolidStyle);

			realtimeThread = new RealtimeThread(this);
			realtimeThread.PollingIntervalMs = 1000;
			realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
			realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			realtimeThread.EnableUpdates = true; //Do this last
		}
		public static AbortShutdown MakeInstance(IRemoteAutomation iAuto)
		{
			// Each call replaces the stored form; Instance returns null until MakeInstance has
			// run.
			theOne = new AbortShutdown(iAuto);
			return theOne;
		}
		public static AbortShutdown Instance()
		{
			return theOne;
		}
		public void SetMode(bool isStartup)
		{
			this.Text = Resources.GetString(isStartup ? "AbortShutdown_StartupCaption" : "AbortShutdown_ShutdownCaption");
			prompt.Text = Resources.GetString(isStartup ? "AbortShutdown_StartupPrompt" : "AbortShutdown_ShutdownPrompt");
		}

		#endregion
		#region Event handling

		/// <summary>
		/// Any failure reading StatusXml is logged and statusObject stays null.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			statusObject = null;
			try
			{
				if (iAutomation != null)
				{
					string statusXml = iAutomation.StatusXml;
					statusObject = statusXml;
				}
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		// UI thread that receives and displays the message data
		protected void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			try
			{
				// The passed status is not used; the pending seconds and the message come straight
				// from the server. If the server is not an IAutomationServer2 the cast gives null
				// and the resulting exception is logged.
				IAutomationServer2 iAutomationServer = iAutomation.AutomationServer as IAutomationServer2;
				if (iAutomationServer.StartupShutdownPendingSecs <= 1) this.Hide();
				else stateText.Text = iAutomation.StatusMessage;
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		private void abortButton_Click(object sender, System.EventArgs e)
		{
			iAutomation.AutomationServer.Reset();
			this.Hide();
		}

		private void AbortShutdown_Activated(object sender, System.EventArgs e)
		{
			// Captions follow IsStartupRunning each time the form is activated, so one instance
			// serves both startup and shutdown.
			SetMode(iAutomation.AutomationServer.IsStartupRunning);
		}

		private void AbortShutdown_Deactivate(object sender, System.EventArgs e)
		{

		}
		private void AbortShutdown_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Polling stops only when the form closes; Hide in the handlers above leaves it
			// running.
			realtimeThread.EnableUpdates = false;
		}
		#endregion
		#region Form designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof(AbortShutdown));
            this.stateText = new ConsoleLabel();
            this.prompt = new ConsoleLabel();
            this.abortButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prompt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abortButton)).BeginInit();
            this.SuspendLayout();
            // 
            // stateText
            // 
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.SolidStyle;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.DataDisplay;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfInvariantStandard;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // prompt
            // 
            resources.ApplyResources(this.prompt, "prompt");
            this.prompt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.prompt.ConsoleBackStyle = ElveZa.BackgroundStyleType.SolidStyle;
            this.prompt.ConsoleFontStyle = ElveZa.FontStyleType.TabNumbers;
            this.prompt.DecimalPlaces = -1;
            this.prompt.Exclusive = false;
            this.prompt.ForeColor = System.Drawing.Color.Navy;
            this.prompt.Name = "prompt";
            this.prompt.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.nfInvariantStandard;
            this.prompt.Offline = false;
            this.prompt.WordWrap = false;
            // 
            // abortButton
            // 
            resources.ApplyResources(this.abortButton, "abortButton");
            this.abortButton.BackColor = System.Drawing.Color.White;
            this.abortButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.WaveStyle2;
            this.abortButton.ConsoleFontStyle = ElveZa.FontStyleType.TabLabels;
            this.abortButton.Exclusive = false;
            this.abortButton.ForeColor = System.Drawing.Color.Black;
            this.abortButton.HasError = false;
            this.abortButton.Name = "abortButton";
            this.abortButton.Offline = false;
            this.abortButton.ToolTip = "";
            this.abortButton.UseVisualStyleBackColor = false;
            this.abortButton.Click += new System.EventHandler(this.abortButton_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.abortButton);
            this.Controls.Add(this.prompt);
            this.Controls.Add(this.stateText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "AbortShutdown";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.AbortShutdown_Deactivate);
            this.Activated += new System.EventHandler(this.AbortShutdown_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AbortShutdown_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prompt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abortButton)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#region Private data 

		private static AbortShutdown theOne = null;  //There is only one..

		private RealtimeThread realtimeThread;
		private IRemoteAutomation iAutomation;
		private ConsoleLabel stateText;
		private ConsoleLabel prompt;
		private ConsoleButton abortButton;
		#endregion
	}
}
