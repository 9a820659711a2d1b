/*
 * Collects one service record (date done, engineer, comments, next service date), validates it and
 * sends it through the IRemoteMS link. The two maintenance dates go to the target registry, a
 * plain-text entry goes to the service history and a localized summary goes to the diagnostic log,
 * then the form closes. The history button opens ServiceHistoryForm over the same link, which only
 * the constructor taking an IRemoteMS sets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	internal class ServiceForm : ConsoleForm
	{
		private System.Windows.Forms.DateTimePicker serviceDateTimePicker;
		private ConsoleLabel engineerLabel;
		private ConsoleTextBox engineerName;
		private ConsoleLabel commentsLabel;
		private ConsoleTextBox serviceComments;
		private ConsoleLabel serviceCompletedLabel;
		private ConsoleButton viewServiceHistoryButton;
		private ConsoleButton recordServiceButton;
		private ConsoleButton closeButton;
		/// <summary>
		/// Remote link used for the registry writes, the history record and the history form; it
		/// stays null when the parameterless constructor is used.
		/// </summary>
		private IRemoteMS iRemoteMS;
		private System.Windows.Forms.DateTimePicker nextServiceDateTimePicker;
		private ConsoleLabel nextServiceLabel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ServiceForm()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Solid);
		}

        public ServiceForm(IRemoteMS iRemoteMS)
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Solid);
			this.iRemoteMS = iRemoteMS;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceForm));
            this.closeButton = new ElveZa.ConsoleButton();
            this.serviceCompletedLabel = new ElveZa.ConsoleLabel();
            this.engineerName = new ElveZa.ConsoleTextBox();
            this.engineerLabel = new ElveZa.ConsoleLabel();
            this.recordServiceButton = new ElveZa.ConsoleButton();
            this.serviceDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.serviceComments = new ElveZa.ConsoleTextBox();
            this.commentsLabel = new ElveZa.ConsoleLabel();
            this.viewServiceHistoryButton = new ElveZa.ConsoleButton();
            this.nextServiceDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.nextServiceLabel = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceCompletedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.engineerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.engineerLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordServiceButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewServiceHistoryButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextServiceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // serviceCompletedLabel
            // 
            this.serviceCompletedLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.serviceCompletedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.serviceCompletedLabel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.serviceCompletedLabel.DecimalPlaces = -1;
            this.serviceCompletedLabel.Exclusive = false;
            resources.ApplyResources(this.serviceCompletedLabel, "serviceCompletedLabel");
            this.serviceCompletedLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.serviceCompletedLabel.Name = "serviceCompletedLabel";
            this.serviceCompletedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.serviceCompletedLabel.Offline = false;
            this.serviceCompletedLabel.WordWrap = false;
            // 
            // engineerName
            // 
            this.engineerName.BackColor = System.Drawing.Color.White;
            this.engineerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.engineerName.ConsoleBackStyle = ElveZa.BackgroundStyleType.Textbox;
            this.engineerName.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.engineerName.DecimalPlaces = 2;
            this.engineerName.Exclusive = false;
            resources.ApplyResources(this.engineerName, "engineerName");
            this.engineerName.ForeColor = System.Drawing.Color.Navy;
            this.engineerName.HasError = false;
            this.engineerName.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Empty;
            this.engineerName.InvariantText = "";
            this.engineerName.IsSimpleText = true;
            this.engineerName.Name = "engineerName";
            this.engineerName.OffIsZero = false;
            this.engineerName.Offline = false;
            this.engineerName.ToolTip = "";
            this.engineerName.ValidationElement = null;
            this.engineerName.ValidationSchema = null;
            this.engineerName.ValidationXPath = null;
            this.engineerName.Value = 0F;
            // 
            // engineerLabel
            // 
            this.engineerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.engineerLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.engineerLabel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.engineerLabel.DecimalPlaces = -1;
            this.engineerLabel.Exclusive = false;
            resources.ApplyResources(this.engineerLabel, "engineerLabel");
            this.engineerLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.engineerLabel.Name = "engineerLabel";
            this.engineerLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.engineerLabel.Offline = false;
            this.engineerLabel.WordWrap = false;
            // 
            // recordServiceButton
            // 
            this.recordServiceButton.BackColor = System.Drawing.Color.GreenYellow;
            this.recordServiceButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.recordServiceButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.recordServiceButton.Exclusive = false;
            resources.ApplyResources(this.recordServiceButton, "recordServiceButton");
            this.recordServiceButton.ForeColor = System.Drawing.Color.Black;
            this.recordServiceButton.HasError = false;
            this.recordServiceButton.Name = "recordServiceButton";
            this.recordServiceButton.Offline = false;
            this.recordServiceButton.ToolTip = "";
            this.recordServiceButton.UseVisualStyleBackColor = false;
            this.recordServiceButton.Click += new System.EventHandler(this.recordServiceButton_Click);
            // 
            // serviceDateTimePicker
            // 
            resources.ApplyResources(this.serviceDateTimePicker, "serviceDateTimePicker");
            this.serviceDateTimePicker.MinDate = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
            this.serviceDateTimePicker.Name = "serviceDateTimePicker";
            // 
            // serviceComments
            // 
            this.serviceComments.BackColor = System.Drawing.Color.White;
            this.serviceComments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.serviceComments.ConsoleBackStyle = ElveZa.BackgroundStyleType.Textbox;
            this.serviceComments.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.serviceComments.DecimalPlaces = 2;
            this.serviceComments.Exclusive = false;
            resources.ApplyResources(this.serviceComments, "serviceComments");
            this.serviceComments.ForeColor = System.Drawing.Color.Navy;
            this.serviceComments.HasError = false;
            this.serviceComments.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Empty;
            this.serviceComments.InvariantText = "";
            this.serviceComments.IsSimpleText = true;
            this.serviceComments.Name = "serviceComments";
            this.serviceComments.OffIsZero = false;
            this.serviceComments.Offline = false;
            this.serviceComments.ToolTip = "";
            this.serviceComments.ValidationElement = null;
            this.serviceComments.ValidationSchema = null;
            this.serviceComments.ValidationXPath = null;
            this.serviceComments.Value = 0F;
            // 
            // commentsLabel
            // 
            this.commentsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.commentsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.commentsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.commentsLabel.DecimalPlaces = -1;
            this.commentsLabel.Exclusive = false;
            resources.ApplyResources(this.commentsLabel, "commentsLabel");
            this.commentsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.commentsLabel.Name = "commentsLabel";
            this.commentsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.commentsLabel.Offline = false;
            this.commentsLabel.WordWrap = false;
            // 
            // viewServiceHistoryButton
            // 
            this.viewServiceHistoryButton.BackColor = System.Drawing.Color.GreenYellow;
            this.viewServiceHistoryButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.viewServiceHistoryButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.viewServiceHistoryButton.Exclusive = false;
            resources.ApplyResources(this.viewServiceHistoryButton, "viewServiceHistoryButton");
            this.viewServiceHistoryButton.ForeColor = System.Drawing.Color.Black;
            this.viewServiceHistoryButton.HasError = false;
            this.viewServiceHistoryButton.Name = "viewServiceHistoryButton";
            this.viewServiceHistoryButton.Offline = false;
            this.viewServiceHistoryButton.ToolTip = "";
            this.viewServiceHistoryButton.UseVisualStyleBackColor = false;
            this.viewServiceHistoryButton.Click += new System.EventHandler(this.viewHistoryButton_Click);
            // 
            // nextServiceDateTimePicker
            // 
            resources.ApplyResources(this.nextServiceDateTimePicker, "nextServiceDateTimePicker");
            this.nextServiceDateTimePicker.MinDate = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
            this.nextServiceDateTimePicker.Name = "nextServiceDateTimePicker";
            // 
            // nextServiceLabel
            // 
            this.nextServiceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.nextServiceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.nextServiceLabel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.nextServiceLabel.DecimalPlaces = -1;
            this.nextServiceLabel.Exclusive = false;
            resources.ApplyResources(this.nextServiceLabel, "nextServiceLabel");
            this.nextServiceLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.nextServiceLabel.Name = "nextServiceLabel";
            this.nextServiceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.nextServiceLabel.Offline = false;
            this.nextServiceLabel.WordWrap = false;
            // 
            // ServiceForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ControlBox = false;
            this.Controls.Add(this.nextServiceDateTimePicker);
            this.Controls.Add(this.nextServiceLabel);
            this.Controls.Add(this.viewServiceHistoryButton);
            this.Controls.Add(this.commentsLabel);
            this.Controls.Add(this.serviceComments);
            this.Controls.Add(this.engineerName);
            this.Controls.Add(this.serviceDateTimePicker);
            this.Controls.Add(this.recordServiceButton);
            this.Controls.Add(this.engineerLabel);
            this.Controls.Add(this.serviceCompletedLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.ServiceForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceCompletedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.engineerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.engineerLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordServiceButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewServiceHistoryButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextServiceLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Validation runs first, so a blank engineer name or a bad date pair writes nothing and
		/// leaves the form open with the message.
		/// </summary>
		private void recordServiceButton_Click(object sender, System.EventArgs e)
		{
			string message = "";
			if (!validate(ref message))
			{
				MessageBox.Show(message, this.Text);
				return;
			}

			// The history entry uses fixed English labels, while the diagnostic text below uses
			// resource strings; both read the pickers' Text, so dates appear in the pickers'
			// display format.
			string recordEntry;

            // Store service history values
            recordEntry = "Service performed on " + serviceDateTimePicker.Text + System.Environment.NewLine;
			recordEntry = recordEntry + "Service performed by " + this.engineerName.Text + System.Environment.NewLine;
			recordEntry = recordEntry + "Service comments:" + System.Environment.NewLine;
			recordEntry = recordEntry + this.serviceComments.Text + System.Environment.NewLine;
            recordEntry = recordEntry + "Next service date " + nextServiceDateTimePicker.Text + System.Environment.NewLine;
			recordEntry = recordEntry + "------------------------------------------" + System.Environment.NewLine;

			// Create diagnostic log entry
            string diag = Resources.GetString("ServiceRecord_PerformedOn") + " " + serviceDateTimePicker.Text + System.Environment.NewLine;
			diag = diag + Resources.GetString("ServiceRecord_PerformedBy") + " " + this.engineerName.Text + System.Environment.NewLine;
			diag = diag + Resources.GetString("ServiceRecord_Comments") + System.Environment.NewLine;
			diag = diag + this.serviceComments.Text + System.Environment.NewLine;
			diag = diag + Resources.GetString("ServiceRecord_NextServiceDate") + " " + nextServiceDateTimePicker.Text + System.Environment.NewLine;

			// Write values to registry
            System.DateTime lastServiced = DateTime.Now;
			// The stored service date is the current clock time, not the picker's date, written as
			// yyyy-MM-dd. A failed write only shows a message, the later steps still run and the
			// form still closes.
			if (!iRemoteMS.TargetRegistryWrite("Maintenance Counters", "SERVICE_DATE", lastServiced.ToString("yyyy-MM-dd")))
			{
				MessageBox.Show(Resources.GetString("ServiceRecord_DateStoreError"));
			}
			if (!iRemoteMS.TargetRegistryWrite("Maintenance Counters", "NEXT_SERVICE_DATE", nextServiceDateTimePicker.Value.ToString("yyyy-MM-dd")))
			{
				MessageBox.Show(Resources.GetString("ServiceRecord_NextDateStoreError"));
			}
            if (!iRemoteMS.AddServiceRecord(recordEntry))
            {
				MessageBox.Show(Resources.GetString("ServiceRecord_DetailsStoreError"));
            }

			// Write diagnostic log entry
            LogWriter logWriter = new LogWriter(MSGlobals.RemoteMS.GetContext());
            // The log context and machine name come from MSGlobals.RemoteMS, not from this form's
            // iRemoteMS field.
            logWriter.Diagnostic(Resources.GetString("ServiceRecord_Title"), MSGlobals.RemoteMS.MSName, diag);

			// Close Service form
			this.Close();
 
		}

		private void viewHistoryButton_Click(object sender, System.EventArgs e)
		{
			ServiceHistoryForm serviceHistoryForm = new ServiceHistoryForm(this.iRemoteMS);
			serviceHistoryForm.ShowDialog();
		}

		/// <summary>
		/// Checks the rules in order, stops at the first failure and hands its resource text back
		/// through message.
		/// </summary>
		private bool validate(ref string message)
		{
			if (this.engineerName.IsBlank)
			{
				message = Resources.GetString("ServiceRecord_EngineerFieldBlank");
				return false;
			}
            // The next service date must be strictly later, so equal values fail; the comparison
            // uses the full DateTime values, time parts included.
            if (this.nextServiceDateTimePicker.Value <= this.serviceDateTimePicker.Value)
            {
                message = Resources.GetString("ServiceRecord_ServiceDateError");
                return false;
            }

			return true;
		}

		private void ServiceForm_Load(object sender, System.EventArgs e)
		{
			
		}

	}
}
