/*
 * Topmost dialog without a control box that shows the progress of a startup or shutdown on the
 * remote automation server and lets the user abort it. A RealtimeThread polls once a second. Its
 * background callback fetches StatusXml; its UI-thread callback hides the form once one second or
 * less is pending, and otherwise shows the server's status message. Abort resets the server and
 * hides the form, and closing the form stops the polling. MakeInstance replaces the shared
 * instance that Instance returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	public class AbortShutdown : System.Windows.Forms.Form
	{
		private RealtimeThread				realtimeThread;
		private IRemoteAutomation			iAutomation;
		private ConsoleLabel				stateText;
		private ConsoleLabel				prompt;
		private ConsoleButton				abortButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Leaves iAutomation and realtimeThread unset, so only the designer-built controls exist
		/// and no polling starts.
		/// </summary>
		public AbortShutdown()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		public AbortShutdown(IRemoteAutomation iAuto)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			iAutomation = iAuto;
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.color245_254_255);
			// make a timer thread that will call a function on the main UI thread to update graphics
			realtimeThread	= new RealtimeThread(this);
			realtimeThread.PollingIntervalMs = 1000;
			realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
			realtimeThread.RealTimeThreadEvent +=new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			// enable updates
			realtimeThread.EnableUpdates	= true;
		}

		static AbortShutdown theOne	= null;
		/// <summary>
		/// Each call builds a new form and overwrites the stored one; Instance returns null until
		/// this has run once.
		/// </summary>
		public static AbortShutdown MakeInstance(IRemoteAutomation iAuto)
		{
			theOne = new AbortShutdown(iAuto);

			return theOne;
		}
		public static AbortShutdown Instance()
		{
			return theOne;
		}

		/// <summary>
		/// Runs on every activation with the server's IsStartupRunning, so the caption and prompt
		/// follow whichever operation is under way.
		/// </summary>
		public void SetMode(bool isStartup)
		{
			Text	= Resources.GetString(isStartup ? "AbortShutdown_StartupCaption" : "AbortShutdown_ShutdownCaption");
			prompt.Text	= Resources.GetString(isStartup ? "AbortShutdown_StartupPrompt" : "AbortShutdown_ShutdownPrompt");
		}

		#region updating properties
		/// <summary>
		/// get status of the AMT Manager
		/// NOTE: this is done on a background thread! do not update user interface!
		/// </summary>
		/// <param name="statusObject"></param>
		void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// data from the COM callback function
			statusObject	= null;
			// Any failure is logged and statusObject stays null for this poll.
			try
			{
				if(iAutomation != null)
				{
					// get the data from our COM callback
					statusObject	= iAutomation.StatusXml;
				}

			}
			catch(Exception exc)
			{
				TraceLog.WriteException(exc);
			}
		}

		/// <summary>
		/// this routine is executed on the mainUI control's thread
		/// </summary>
		/// <param name="oStatusXml"></param>
		protected void realtimeThread_DisplayStatusDataEvent(Object oStatusXml)
		{
			try
			{
				// Reads the server directly rather than the polled XML. With 5 seconds pending the
				// message is updated; at 1 or less the form hides. Any exception here is logged
				// and the form is left as it was.
				IAutomationServer2 automationServer2	= iAutomation.AutomationServer as IAutomationServer2;
				if(automationServer2.StartupShutdownPendingSecs <= 1)
				{
					Hide();
				}
				else
				{
					stateText.Text	= iAutomation.StatusMessage;
				}
			}
			catch(Exception exc)
			{
				TraceLog.WriteException(exc);
			}
		}

		#endregion updating properties

		private void abortButton_Click(object sender, System.EventArgs e)
		{
			// The server is reset before the form hides, so it is gone only after the abort
			// request has been made.
			iAutomation.AutomationServer.Reset();
			Hide();
		}

		private void AbortShutdown_Activated(object sender, System.EventArgs e)
		{
			SetMode(iAutomation.AutomationServer.IsStartupRunning);
		}

		private void AbortShutdown_Deactivate(object sender, System.EventArgs e)
		{
		}

		private void AbortShutdown_FormClosing(object sender, FormClosingEventArgs e)
		{
			// stop the realtime thread from running
			realtimeThread.EnableUpdates	= false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbortShutdown));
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
			this.stateText.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.stateText.ConsoleBackStyle = BackgroundStyleType.color245_254_255;
			this.stateText.ConsoleFontStyle = FontStyleType.Emphasized;
			this.stateText.DecimalPlaces = -1;
			this.stateText.Exclusive = false;
			this.stateText.ForeColor = System.Drawing.Color.Navy;
			this.stateText.Name = "stateText";
			this.stateText.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.stateText.Offline = false;
			this.stateText.WordWrap = false;
			// 
			// prompt
			// 
			resources.ApplyResources(this.prompt, "prompt");
			this.prompt.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.prompt.ConsoleBackStyle = BackgroundStyleType.color245_254_255;
			this.prompt.ConsoleFontStyle = FontStyleType.Prompt;
			this.prompt.DecimalPlaces = -1;
			this.prompt.Exclusive = false;
			this.prompt.ForeColor = System.Drawing.Color.Navy;
			this.prompt.Name = "prompt";
			this.prompt.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
			this.prompt.Offline = false;
			this.prompt.WordWrap = false;
			// 
			// abortButton
			// 
			resources.ApplyResources(this.abortButton, "abortButton");
			this.abortButton.BackColor = System.Drawing.Color.White;
			this.abortButton.ConsoleBackStyle = BackgroundStyleType.Button;
			this.abortButton.ConsoleFontStyle = FontStyleType.Button;
			this.abortButton.Exclusive = false;
			this.abortButton.ForeColor = System.Drawing.Color.Black;
			this.abortButton.HasError = false;
			this.abortButton.Name = "abortButton";
			this.abortButton.Offline = false;
			this.abortButton.ToolTip = "";
			this.abortButton.UseVisualStyleBackColor = false;
			this.abortButton.Click += new System.EventHandler(this.abortButton_Click);
			// 
			// AbortShutdown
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
	}
}
