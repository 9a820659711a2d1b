/*
 * Shows a pause dialog for a running automation, with the current function, its time remaining and
 * a box for a new time. A RealtimeThread owned by the form gets a 1000 ms interval and two
 * handlers. One handler reads status XML from Globals.Remote when that object implements
 * IRemoteAutomation. The other parses that XML into the labels and decides whether OK is enabled.
 * Updates run only while the form is active, and FunctionTime exposes the entered value.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Summary description for AMTPauseForm.
	/// </summary>
	public class AMTPauseForm : Form
	{
		private ElveZa.RealtimeThread realtimeThread = null;

		/// <summary>
		/// Null when Globals.Remote does not implement IRemoteAutomation, because of the as cast;
		/// the status getter then leaves the status null.
		/// </summary>
		private ElveZa.Remote.IRemoteAutomation iAutomation = Globals.Remote as ElveZa.Remote.IRemoteAutomation;

		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel currentFunction;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel currentTimeRemaining;
		private ConsoleLabel consoleLabel5;
		private ConsoleLabel consoleLabel6;
		private ConsoleLabel consoleLabel7;
		private ConsoleTextBox newTimeRemaining;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AMTPauseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Bottom);

			//
			// Have to maintain displayed function state.
			//
			realtimeThread = new ElveZa.RealtimeThread(this);
			// Interval is in milliseconds, so 1000 requests one poll per second.
			realtimeThread.PollingIntervalMs = 1000;
			realtimeThread.DisplayStatusDataEvent += new ElveZa.RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
			realtimeThread.RealTimeThreadEvent += new ElveZa.RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
		}

		/// <summary>
		/// OK and Cancel both raise this empty handler; the result the form returns comes from each
		/// button's DialogResult, OK or Cancel.
		/// </summary>
		private void consoleButton1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Float held by the text box next to "Change time remaining:" and "min"; the designer
		/// starts it at 0.
		/// </summary>
		public float FunctionTime
		{
			get 
			{
				return newTimeRemaining.Value;
			}
		}

		/// <summary>
		/// Realtime thread status getter.
		/// </summary>
		/// <param name="statusObject">Return value of the XML status blob.</param>
		private void realtimeThread_RealTimeThreadEvent(out Object statusObject)
		{
			//
			// Initialize the return object.
			//
			statusObject = null;
			// An exception from the remote StatusXml getter is logged and the status stays null.
			try
			{
				//
				//  Collect controller status...
				//
				if (null != iAutomation)
				{
					String automationStatusXml = iAutomation.StatusXml;
					statusObject = automationStatusXml;
				}
			}
			catch(Exception pEx)
			{
				TraceLog.WriteException(pEx);
			}
		}

		protected void realtimeThread_DisplayStatusDataEvent(Object oStatusXml)
		{
			try
			{
				//********************************************************************
				//
				// Update the display fields.
				//
				//********************************************************************
				XmlDocument doc = new XmlDocument();
				// A null or malformed status, or a missing CurrentFunction, Error or TimeRemaining
				// element, throws inside this try and is only logged, so the labels and OK button
				// keep their previous state.
				doc.LoadXml((String)oStatusXml);
				XmlNode xml = doc.DocumentElement;

				String functionString = xml["CurrentFunction"].InnerText;
				String errorString = xml["Error"].InnerText;
				// Parsed with invariant number info, so "12.5" reads as 12.5 whatever the UI
				// culture is.
				float timeRemaining = Convert.ToSingle(xml["TimeRemaining"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);

				AutomationFunction functionEnum = AutomationFunction.None;
				// A non-empty Error takes precedence over the function name: the label is blanked
				// and OK ends up disabled.
				if (errorString != "")
				{
					functionEnum = AutomationFunction.ErrorPause;
					currentFunction.Text = "";
				}
				else if ( functionString == AutomationFunction.Equilibration.ToString("g"))
				{
					functionEnum = AutomationFunction.Equilibration;
					currentFunction.Text = functionString;
				}
				else if ( functionString == AutomationFunction.Steady.ToString("g"))
				{
					functionEnum = AutomationFunction.Steady;
					currentFunction.Text = functionString;
				}
				else if ( functionString == AutomationFunction.Hold.ToString("g"))
				{
					functionEnum = AutomationFunction.Hold;
					currentFunction.Text = functionString;
				}
				else if ( functionString ==  AutomationFunction.Apply.ToString("g"))
				{
					functionEnum = AutomationFunction.Apply;
					currentFunction.Text = functionString;
				}
				else
				{
					functionEnum = AutomationFunction.None;
					currentFunction.Text = "";
				}

				// Shown with two decimals using AcquityResources.numericFormat, so 12.5 displays
				// as 12.50.
				currentTimeRemaining.Text = timeRemaining.ToString("F2", AcquityResources.numericFormat);

				// OK is enabled only for Equilibration, Steady, Hold or Apply with more than 0.1
				// left: Hold with 0.05 disables it, and Steady with 12.5 enables it.
				okButton.Enabled =
					(functionEnum == AutomationFunction.Equilibration ||
					functionEnum == AutomationFunction.Steady ||
					functionEnum == AutomationFunction.Hold ||
					functionEnum == AutomationFunction.Apply) &&
					timeRemaining > 0.1;

			}
			catch (Exception pEx)
			{
				TraceLog.WriteException(pEx);
			}
		}

		// 
		// When the pause form gains focus, enable display updates.
		//
		private void AMTPauseForm_Activated(object sender, EventArgs e)
		{
			realtimeThread.EnableUpdates = true;
		}

		// 
		// When the pause form loses focus, disable display updates.
		//
		private void AMTPauseForm_Deactivate(object sender, EventArgs e)
		{
			realtimeThread.EnableUpdates = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.okButton = new ElveZa.ConsoleButton();
			this.cancelButton = new ElveZa.ConsoleButton();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.currentFunction = new ElveZa.ConsoleLabel();
			this.consoleLabel3 = new ElveZa.ConsoleLabel();
			this.currentTimeRemaining = new ElveZa.ConsoleLabel();
			this.consoleLabel5 = new ElveZa.ConsoleLabel();
			this.consoleLabel6 = new ElveZa.ConsoleLabel();
			this.consoleLabel7 = new ElveZa.ConsoleLabel();
			this.newTimeRemaining = new ElveZa.ConsoleTextBox();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currentFunction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currentTimeRemaining)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.newTimeRemaining)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.BackColor = System.Drawing.Color.White;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.HeaderFontInvertedNavy;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Exclusive = false;
			this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.Location = new System.Drawing.Point(219, 126);
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.consoleButton1_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.BackColor = System.Drawing.Color.White;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.HeaderFontInvertedNavy;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Location = new System.Drawing.Point(311, 126);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 0;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.consoleButton1_Click);
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bottom;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.HeaderFontNoBold;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel1.Location = new System.Drawing.Point(13, 16);
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.Size = new System.Drawing.Size(190, 13);
			this.consoleLabel1.TabIndex = 1;
			this.consoleLabel1.Text = "Current function:";
			this.consoleLabel1.WordWrap = false;
			// 
			// currentFunction
			// 
			this.currentFunction.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.currentFunction.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bottom;
			this.currentFunction.ConsoleFontStyle = ElveZa.FontStyleType.NumericTextNoBoldNavy;
			this.currentFunction.DecimalPlaces = -1;
			this.currentFunction.Exclusive = false;
			this.currentFunction.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.currentFunction.ForeColor = System.Drawing.Color.Navy;
			this.currentFunction.Location = new System.Drawing.Point(221, 16);
			this.currentFunction.Name = "currentFunction";
			this.currentFunction.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.currentFunction.Offline = false;
			this.currentFunction.Size = new System.Drawing.Size(136, 13);
			this.currentFunction.TabIndex = 1;
			this.currentFunction.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bottom;
			this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.HeaderFontNoBold;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel3.Location = new System.Drawing.Point(13, 39);
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.Size = new System.Drawing.Size(190, 13);
			this.consoleLabel3.TabIndex = 1;
			this.consoleLabel3.Text = "Time remaining:";
			this.consoleLabel3.WordWrap = false;
			// 
			// currentTimeRemaining
			// 
			this.currentTimeRemaining.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.currentTimeRemaining.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bottom;
			this.currentTimeRemaining.ConsoleFontStyle = ElveZa.FontStyleType.NumericTextNoBoldNavy;
			this.currentTimeRemaining.DecimalPlaces = 2;
			this.currentTimeRemaining.Exclusive = false;
			this.currentTimeRemaining.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.currentTimeRemaining.ForeColor = System.Drawing.Color.Navy;
			this.currentTimeRemaining.Location = new System.Drawing.Point(221, 39);
			this.currentTimeRemaining.Name = "currentTimeRemaining";
			this.currentTimeRemaining.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.currentTimeRemaining.Offline = false;
			this.currentTimeRemaining.Size = new System.Drawing.Size(78, 13);
			this.currentTimeRemaining.TabIndex = 1;
			this.currentTimeRemaining.WordWrap = false;
			// 
			// consoleLabel5
			// 
			this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bottom;
			this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.HeaderFontNoBold;
			this.consoleLabel5.DecimalPlaces = -1;
			this.consoleLabel5.Exclusive = false;
			this.consoleLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel5.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel5.Location = new System.Drawing.Point(305, 39);
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.Size = new System.Drawing.Size(65, 13);
			this.consoleLabel5.TabIndex = 1;
			this.consoleLabel5.Text = "min";
			this.consoleLabel5.WordWrap = false;
			// 
			// consoleLabel6
			// 
			this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bottom;
			this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.HeaderFontNoBold;
			this.consoleLabel6.DecimalPlaces = -1;
			this.consoleLabel6.Exclusive = false;
			this.consoleLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel6.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel6.Location = new System.Drawing.Point(13, 72);
			this.consoleLabel6.Name = "consoleLabel6";
			this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel6.Offline = false;
			this.consoleLabel6.Size = new System.Drawing.Size(190, 13);
			this.consoleLabel6.TabIndex = 1;
			this.consoleLabel6.Text = "Change time remaining:";
			this.consoleLabel6.WordWrap = false;
			// 
			// consoleLabel7
			// 
			this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bottom;
			this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.HeaderFontNoBold;
			this.consoleLabel7.DecimalPlaces = -1;
			this.consoleLabel7.Exclusive = false;
			this.consoleLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel7.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel7.Location = new System.Drawing.Point(305, 72);
			this.consoleLabel7.Name = "consoleLabel7";
			this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel7.Offline = false;
			this.consoleLabel7.Size = new System.Drawing.Size(65, 13);
			this.consoleLabel7.TabIndex = 1;
			this.consoleLabel7.Text = "min";
			this.consoleLabel7.WordWrap = false;
			// 
			// newTimeRemaining
			// 
			this.newTimeRemaining.BackColor = System.Drawing.Color.White;
			this.newTimeRemaining.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.newTimeRemaining.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
			this.newTimeRemaining.ConsoleFontStyle = ElveZa.FontStyleType.NumericTextBoldInvertedNavy;
			this.newTimeRemaining.Exclusive = false;
			this.newTimeRemaining.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.newTimeRemaining.ForeColor = System.Drawing.Color.Navy;
			this.newTimeRemaining.HasError = false;
			this.newTimeRemaining.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.NONE;
			this.newTimeRemaining.InvariantText = "0.0";
			this.newTimeRemaining.Location = new System.Drawing.Point(223, 68);
			this.newTimeRemaining.Name = "newTimeRemaining";
			this.newTimeRemaining.OffIsZero = false;
			this.newTimeRemaining.Offline = false;
			this.newTimeRemaining.Size = new System.Drawing.Size(75, 21);
			this.newTimeRemaining.TabIndex = 2;
			this.newTimeRemaining.Text = "0.0";
			this.newTimeRemaining.ToolTip = "";
			this.newTimeRemaining.ValidationElement = null;
			this.newTimeRemaining.ValidationSchema = null;
			this.newTimeRemaining.ValidationXPath = null;
			this.newTimeRemaining.Value = 0F;
			// 
			// AMTPauseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(408, 171);
			this.ControlBox = false;
			this.Controls.Add(this.newTimeRemaining);
			this.Controls.Add(this.currentTimeRemaining);
			this.Controls.Add(this.consoleLabel7);
			this.Controls.Add(this.consoleLabel5);
			this.Controls.Add(this.consoleLabel6);
			this.Controls.Add(this.consoleLabel3);
			this.Controls.Add(this.currentFunction);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Name = "AMTPauseForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Interrupt Automation";
			this.Deactivate += new System.EventHandler(this.AMTPauseForm_Deactivate);
			this.Activated += new System.EventHandler(this.AMTPauseForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currentFunction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currentTimeRemaining)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.newTimeRemaining)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
