/*
 * Dialog that lets the operator reset the autosampler through the remote IRemoteSM interface. A
 * RealtimeThread raises two events on this form: the first fetches the autosampler status XML, and
 * the second hands that object back for display. The display handler parses the XML's State and
 * Function and turns on the reset button, which starts disabled, once the function is diagnostic
 * or the state is error. Activating and deactivating the form swaps the F1 help context in and
 * out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ElveZa.Remote;


namespace ElveZa
{
	public class SMReplaceHWReset : ConsoleForm
	{
		/// <summary>
		/// Only the full constructor creates this. After the parameterless constructor it stays
		/// null.
		/// </summary>
		private RealtimeThread realtimeThread = null;
		private ConsoleLabel consoleLabel9;
		private ConsoleButton resetButton;
		private ConsoleLabel consoleLabel1;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private string helpKeyword;
		private ConsoleButton helpButton;
		/// <summary>
		/// The help ID that was current when the form activated, restored when it deactivates.
		/// </summary>
		private string filename, keyword, chmfilename;
		private ElveZa.Remote.IRemoteSM iRemoteSM = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SMReplaceHWReset()
		{
			// This call is required by the Windows Form Designer.
			try
			{
				InitializeComponent();
			}
			catch (Exception exception)
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// Chains to the full constructor with null filename, keyword and parent help file.
		/// </summary>
		public SMReplaceHWReset(string title, IRemoteSM iRemote) :
			this(title, iRemote, null, null, null) 
		{
		}

		public SMReplaceHWReset(string title, IRemoteSM iRemote,
			string filename, string keyword, string parentHelpFile)
		{
			// This call is required by the Windows Form Designer.
			try
			{
				InitializeComponent();
				iRemoteSM = iRemote;
				Text = title;

				helpKeyword = keyword;

				realtimeThread = new RealtimeThread(this);
				realtimeThread.DisplayStatusDataEvent +=
					new ElveZa.RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent +=
					new ElveZa.RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
				realtimeThread.EnableUpdates = true;		
			}
			catch (Exception)
			{
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMReplaceHWReset));
			this.consoleLabel9 = new ElveZa.ConsoleLabel();
			this.resetButton = new ElveZa.ConsoleButton();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.helpButton = new ElveZa.ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resetButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// consoleLabel9
			// 
			this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Flat;
			this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleLabel;
			this.consoleLabel9.DecimalPlaces = -1;
			this.consoleLabel9.Exclusive = false;
			this.consoleLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
			this.consoleLabel9.Name = "consoleLabel9";
			this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.IntegerOnly;
			this.consoleLabel9.Offline = false;
			this.consoleLabel9.TabIndex = 5;
			this.consoleLabel9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.consoleLabel9.WordWrap = false;
            // 
            // resetButton
            // 
            this.resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.resetButton.BackColor = System.Drawing.Color.GreenYellow;
			this.resetButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Function;
			this.resetButton.ConsoleFontStyle = ElveZa.FontStyleType.FunctionButton;
			this.resetButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.resetButton.Enabled = false;
			this.resetButton.Exclusive = false;
			this.resetButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.resetButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.resetButton.ForeColor = System.Drawing.Color.Black;
			this.resetButton.HasError = false;
			this.resetButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.resetButton, "resetButton");
			this.resetButton.Name = "resetButton";
			this.resetButton.Offline = false;
			this.resetButton.TabIndex = 6;
			this.resetButton.ToolTip = "";
			this.resetButton.UseVisualStyleBackColor = false;
			this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Flat;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleLabelMultiLine;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel1.ForeColor = System.Drawing.Color.Red;
			this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.IntegerOnly;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.TabIndex = 7;
			this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.consoleLabel1.WordWrap = false;
			// 
			// helpButton
			// 
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Function;
			this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.FunctionButton;
			this.helpButton.Exclusive = false;
			this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.TabIndex = 253;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			this.helpButton.Visible = false;
			// 
			// SMReplaceHWReset
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ClientSize = new System.Drawing.Size(502, 158);
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.consoleLabel9);
			this.Controls.Add(this.resetButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SMReplaceHWReset";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Activated += new System.EventHandler(this.SMReplaceHWReset_Activated);
			this.Deactivate += new System.EventHandler(this.SMReplaceHWReset_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resetButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void resetButton_Click(object sender, System.EventArgs e)
		{
			iRemoteSM.ResetAutosampler();
		}

		/// <summary>
		/// Returns the raw status XML string as an object. With no remote interface it returns
		/// null, and the display handler then does nothing.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			statusObject = null;

			if (iRemoteSM != null)
			{
				String st = iRemoteSM.AutosamplerStatusXml;
				statusObject = st;
			}
		}

		/// <summary>
		/// Enables the button but never disables it again, so it stays on once either condition has
		/// been seen. A missing State or Function element makes the indexer return null. The
		/// resulting exception is caught and logged.
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			System.Xml.XmlDocument Xmldoc = null;

			if (oStatusXml != null)
			{
				try
				{
					string statusXml = (string)(oStatusXml);
					Xmldoc = new System.Xml.XmlDocument();				
					Xmldoc.LoadXml(statusXml);

					System.Xml.XmlNode root = Xmldoc.DocumentElement;

					bool state_idle = (root["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1"));
					bool state_running = (root["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4"));
					bool state_error = (root["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"));
                    bool funtion_diagnostic = (root["Function"].InnerText == Resources.GetICSEnumeration("tFunction", "Fid_Diagnostic_1"));

                    // For example, a Function of Fid_Diagnostic_1 with an idle State still enables
                    // reset.
                    if (funtion_diagnostic | state_error)
                        resetButton.Enabled = true;
				}
				catch(Exception exception)
				{
					TraceLog.WriteException(exception);
				}
			}
		}

	

		/// <summary>
		/// Saves the current help ID before pointing F1 help at this dialog's topic.
		/// </summary>
		private void SMReplaceHWReset_Activated(object sender, System.EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
			F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Priming_NeedleSyringe");
		}

		/// <summary>
		/// Puts back the help ID saved on activation.
		/// </summary>
		private void SMReplaceHWReset_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
		}

		/// <summary>
		/// The designer hides this button, so it only responds if something makes it visible.
		/// </summary>
		private void helpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

	}
}
