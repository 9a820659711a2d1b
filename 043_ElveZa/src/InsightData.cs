/*
 * A modal form collects a name, phone number, email address and description. On OK it checks those
 * fields and joins them with resource-string labels into DataString. It then asks for a zip file
 * location and passes the text, the service profile settings and the chosen path to a
 * ComprehensiveReportStatus dialog. SetNonInsightMode switches to a mode where only the
 * description is required. Activation and deactivation swap the F1 help context in and back out.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Text;
using System.Security;
using System.Security.Principal;
using System.Security.Cryptography;
using System.ComponentModel;
using Microsoft.Samples;

using Talrelor.Console.Printing;
using Talrelor.Console.CounterControl;

#endregion

namespace ElveZa
{
	/// <summary>
	/// Summary description for InsightData.
	/// </summary>
	public class InsightData : ElveZa.ConsoleForm
	{
		#region fields and properties

		private ElveZa.ConsoleTextBox nameEdit;
		private ElveZa.ConsoleTextBox phoneEdit;
		private ElveZa.ConsoleTextBox emailEdit;
		private ElveZa.ConsoleButton button1;
		private ElveZa.ConsoleButton OK;
		private ElveZa.ConsoleTextBox descEdit;
		private ElveZa.ConsoleLabel consoleLabel9;
		private ElveZa.ConsoleLabel consoleLabel4;
		private ElveZa.ConsoleLabel consoleLabel1;
		private ElveZa.ConsoleLabel consoleLabel2;
		private ElveZa.ConsoleButton settings;
		/// <summary>
		/// Stays empty until OK_Click passes validation and builds the labelled text.
		/// </summary>
		public string DataString = "";
		/// <summary>
		/// True requires all four fields, though the user may confirm leaving them blank; false
		/// requires only the description.
		/// </summary>
		private bool insightMode = true;
		/// <summary>
		/// The filename and keyword fields hold the help ID captured on activation, which is
		/// restored on deactivation.
		/// </summary>
		private string filename;
		private string keyword;
		/// <summary>
		/// Passed to the settings form and to the report status object, and replaced only when the
		/// settings form returns OK.
		/// </summary>
		public System.Collections.ArrayList serviceProfileSettings = new System.Collections.ArrayList();
		private	Microsoft.Samples.LocalizationFilter localizationFilter1;
		/// <summary>
		/// Written only by SaveProc, and None until the save dialog has been shown.
		/// </summary>
		private System.Windows.Forms.DialogResult saveResult = System.Windows.Forms.DialogResult.None;
		private System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
		/// <summary>
		/// Created in OK_Click before Save runs, because Save invokes it when called off the UI
		/// thread.
		/// </summary>
		private ShowSaveFileDialogDelegate showSaveFileDialogDelegate;
		private System.ComponentModel.Container components = null;
		public const string CONNECTIONSINSIGHTDIR = @"c:\ConnectionsInsight\";
		public const string CONNECTIONSINSIGHTFILE = "Connections Insight Profile.zip";

        #endregion

		public InsightData()
		{
			// Any exception from building the controls is logged and swallowed, so the constructor
			// still returns.
			try
			{
 
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsightData));
			this.nameEdit = new ElveZa.ConsoleTextBox();
			this.phoneEdit = new ElveZa.ConsoleTextBox();
			this.emailEdit = new ElveZa.ConsoleTextBox();
			this.descEdit = new ElveZa.ConsoleTextBox();
			this.button1 = new ElveZa.ConsoleButton();
			this.OK = new ElveZa.ConsoleButton();
			this.consoleLabel9 = new ElveZa.ConsoleLabel();
			this.consoleLabel4 = new ElveZa.ConsoleLabel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.settings = new ElveZa.ConsoleButton();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			((System.ComponentModel.ISupportInitialize)(this.nameEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.phoneEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.descEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.settings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// nameEdit
			// 
			this.nameEdit.BackColor = System.Drawing.Color.White;
			this.nameEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.nameEdit.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentScreen;
			this.nameEdit.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallStream;
			this.nameEdit.Exclusive = false;
			this.nameEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.nameEdit.ForeColor = System.Drawing.Color.Navy;
			this.nameEdit.HasError = false;
			this.nameEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
			this.nameEdit.InvariantText = "";
			this.nameEdit.IsSimpleText = true;
			resources.ApplyResources(this.nameEdit, "nameEdit");
			this.nameEdit.Name = "nameEdit";
			this.nameEdit.OffIsZero = false;
			this.nameEdit.Offline = false;
			this.nameEdit.TabIndex = 0;
			this.nameEdit.ToolTip = "";
			this.nameEdit.ValidationElement = null;
			this.nameEdit.ValidationSchema = null;
			this.nameEdit.ValidationXPath = null;
			this.nameEdit.Value = 0F;
			// 
			// phoneEdit
			// 
			this.phoneEdit.BackColor = System.Drawing.Color.White;
			this.phoneEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.phoneEdit.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentScreen;
			this.phoneEdit.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallStream;
			this.phoneEdit.Exclusive = false;
			this.phoneEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.phoneEdit.ForeColor = System.Drawing.Color.Navy;
			this.phoneEdit.HasError = false;
			this.phoneEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
			this.phoneEdit.InvariantText = "";
			this.phoneEdit.IsSimpleText = true;
			resources.ApplyResources(this.phoneEdit, "phoneEdit");
			this.phoneEdit.Name = "phoneEdit";
			this.phoneEdit.OffIsZero = false;
			this.phoneEdit.Offline = false;
			this.phoneEdit.TabIndex = 1;
			this.phoneEdit.ToolTip = "";
			this.phoneEdit.ValidationElement = null;
			this.phoneEdit.ValidationSchema = null;
			this.phoneEdit.ValidationXPath = null;
			this.phoneEdit.Value = 0F;
			// 
			// emailEdit
			// 
			this.emailEdit.BackColor = System.Drawing.Color.White;
			this.emailEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.emailEdit.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentScreen;
			this.emailEdit.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallStream;
			this.emailEdit.Exclusive = false;
			this.emailEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.emailEdit.ForeColor = System.Drawing.Color.Navy;
			this.emailEdit.HasError = false;
			this.emailEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
			this.emailEdit.InvariantText = "";
			this.emailEdit.IsSimpleText = true;
			resources.ApplyResources(this.emailEdit, "emailEdit");
			this.emailEdit.Name = "emailEdit";
			this.emailEdit.OffIsZero = false;
			this.emailEdit.Offline = false;
			this.emailEdit.TabIndex = 2;
			this.emailEdit.ToolTip = "";
			this.emailEdit.ValidationElement = null;
			this.emailEdit.ValidationSchema = null;
			this.emailEdit.ValidationXPath = null;
			this.emailEdit.Value = 0F;
			// 
			// descEdit
			// 
			this.descEdit.BackColor = System.Drawing.Color.White;
			this.descEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.descEdit.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentScreen;
			this.descEdit.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallStream;
			this.descEdit.Exclusive = false;
			this.descEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.descEdit.ForeColor = System.Drawing.Color.Navy;
			this.descEdit.HasError = false;
			this.descEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
			this.descEdit.InvariantText = "";
			this.descEdit.IsSimpleText = true;
			resources.ApplyResources(this.descEdit, "descEdit");
			this.descEdit.Multiline = true;
			this.descEdit.Name = "descEdit";
			this.descEdit.OffIsZero = false;
			this.descEdit.Offline = false;
			this.descEdit.TabIndex = 3;
			this.descEdit.ToolTip = "";
			this.descEdit.ValidationElement = null;
			this.descEdit.ValidationSchema = null;
			this.descEdit.ValidationXPath = null;
			this.descEdit.Value = 0F;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.GreenYellow;
			this.button1.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentRectangle;
			this.button1.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallRegular;
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Exclusive = false;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.button1.ForeColor = System.Drawing.Color.Black;
			this.button1.HasError = false;
			this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.Offline = false;
			this.button1.TabIndex = 5;
			this.button1.ToolTip = "";
			this.button1.UseVisualStyleBackColor = false;
			// 
			// OK
			// 
			this.OK.BackColor = System.Drawing.Color.GreenYellow;
			this.OK.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentRectangle;
			this.OK.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallRegular;
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Exclusive = false;
			this.OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.OK.ForeColor = System.Drawing.Color.Black;
			this.OK.HasError = false;
			this.OK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.OK, "OK");
			this.OK.Name = "OK";
			this.OK.Offline = false;
			this.OK.TabIndex = 4;
			this.OK.ToolTip = "";
			this.OK.UseVisualStyleBackColor = false;
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// consoleLabel9
			// 
			this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel9.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentText;
			this.consoleLabel9.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallBold;
			this.consoleLabel9.DecimalPlaces = -1;
			this.consoleLabel9.Exclusive = false;
			this.consoleLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
			this.consoleLabel9.Name = "consoleLabel9";
			this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.consoleLabel9.Offline = false;
			this.consoleLabel9.TabIndex = 6;
			this.consoleLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.consoleLabel9.WordWrap = false;
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel4.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentText;
			this.consoleLabel4.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallBold;
			this.consoleLabel4.DecimalPlaces = -1;
			this.consoleLabel4.Exclusive = false;
			this.consoleLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.TabIndex = 7;
			this.consoleLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.consoleLabel4.WordWrap = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel1.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentText;
			this.consoleLabel1.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallBold;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.TabIndex = 8;
			this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel2.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentText;
			this.consoleLabel2.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallBold;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.TabIndex = 9;
			this.consoleLabel2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.consoleLabel2.WordWrap = false;
			// 
			// settings
			// 
			this.settings.BackColor = System.Drawing.Color.GreenYellow;
			this.settings.ConsoleBackStyle = Talrelor.Console.PlotControl.BackgroundStyleType.TransparentRectangle;
			this.settings.ConsoleFontStyle = Talrelor.Console.PlotControl.FontStyleType.SmallRegular;
			this.settings.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.settings.Exclusive = false;
			this.settings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.settings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.settings.ForeColor = System.Drawing.Color.Black;
			this.settings.HasError = false;
			this.settings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.settings, "settings");
			this.settings.Name = "settings";
			this.settings.Offline = false;
			this.settings.TabIndex = 5;
			this.settings.ToolTip = "";
			this.settings.UseVisualStyleBackColor = false;
			this.settings.Click += new System.EventHandler(this.settings_Click);
			// 
			// InsightData
			// 
			this.AcceptButton = this.OK;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(362, 360);
			this.ControlBox = false;
			this.Controls.Add(this.consoleLabel2);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.consoleLabel4);
			this.Controls.Add(this.consoleLabel9);
			this.Controls.Add(this.nameEdit);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.descEdit);
			this.Controls.Add(this.emailEdit);
			this.Controls.Add(this.phoneEdit);
			this.Controls.Add(this.settings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsightData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.InsightData_Deactivate);
			this.Activated += new System.EventHandler(this.InsightData_Activated);
			((System.ComponentModel.ISupportInitialize)(this.nameEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.phoneEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.descEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.settings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void OK_Click(object sender, EventArgs e)
		{
			string message = Resources.GetString("Insight_MissingEntriesMessage");
			if(insightMode)
			{
				// Any blank field prompts the user: Yes goes on with blanks, and No keeps the form
				// open.
				if(nameEdit.Text == "" || phoneEdit.Text == "" || emailEdit.Text == "" || descEdit.Text == "")
				{
					if(ElveZa.AcquityMessageBox.Show(2, message, Resources.GetString("Insight_BlankFieldCaption"), System.Windows.Forms.MessageBoxButtons.YesNo, ElveZa.AcquityMessageBox.MessageType.Warning) == System.Windows.Forms.DialogResult.No)
					{
						// The OK button carries DialogResult.OK, so resetting this to None stops
						// the form from closing.
						DialogResult = DialogResult.None;
						return;
					}
				}
			}
			else
			{
				message = Resources.GetString("Insight_MissingDescriptionMessage");
				if(descEdit.Text == "")
				{
					AcquityMessageBox.Show(2, message, Resources.GetString("Insight_BlankFieldCaption"),  System.Windows.Forms.MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
					DialogResult = DialogResult.None;
					return;
				}

			}		

			// Each value follows its own label string, and no separators are added beyond what the
			// resource strings contain.
			DataString = Resources.GetString("Insight_Name")
				+nameEdit.Text+Resources.GetString("Insight_Phone")
				+phoneEdit.Text+Resources.GetString("Insight_Email")
				+emailEdit.Text+Resources.GetString("Insight_Description")
				+descEdit.Text;

			ComprehensiveReportStatus compReportStatus = new ComprehensiveReportStatus(DataString);

			compReportStatus.SetSettings(serviceProfileSettings);


			saveFileDialog.Filter = Resources.GetString("SaveProfile_FileFilter");
			saveFileDialog.FileName = "Service Profile.zip";
			saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			saveFileDialog.Title = Resources.GetString("SaveProfileMenuItem");
			showSaveFileDialogDelegate = new ShowSaveFileDialogDelegate(SaveProc);


			// Hides the form so that only the save dialog and the report window are visible.
			Hide();

			Save();

			// If the save dialog is cancelled, the report window is skipped.
			if (saveResult == System.Windows.Forms.DialogResult.OK)
			{
				compReportStatus.ZipFile = saveFileDialog.FileName;
				compReportStatus.ShowDialog();
			}

			return;


		}

		#region Save dialog handling

		private delegate void ShowSaveFileDialogDelegate();
		
		private void SaveProc()
		{
			saveResult = saveFileDialog.ShowDialog();
		}

		private void Save()
		{
			if (InvokeRequired)
			{
				// Invoke runs SaveProc on the UI thread and waits for it, so saveResult is set
				// before Save returns.
				Invoke(showSaveFileDialogDelegate); // Synchronous invoke
			}
			else
			{
				SaveProc();
			}			
		}

		#endregion


		private void InsightData_Activated(object sender, System.EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref filename, ref keyword); 
			F1HelpFilter.SetContextID(this, "HelpID_InsightData");		
		}

		private void InsightData_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		/// <summary>
		/// Call this before showing the form; it changes the caption and the OK button text and
		/// relaxes validation.
		/// </summary>
		public void SetNonInsightMode()
		{
			this.Text = Resources.GetString("InsightData_ProblemDescription");
			this.OK.Text = Resources.GetString("AcquityMessageBox_OK");
			insightMode = false;
		}

		private void settings_Click(object sender, System.EventArgs e)
		{
			// This button carries DialogResult.Cancel, so resetting it to None keeps this form
			// open.
			DialogResult = DialogResult.None;
			InsightSettings insightSettingsForm = new InsightSettings(serviceProfileSettings);
			if(insightSettingsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				serviceProfileSettings = insightSettingsForm.Settings;
		}

	}
}
