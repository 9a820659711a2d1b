/*
 * Shows a remote PDA device's lamp state, ignition counts and lamp install history in a modal
 * form, and lets the user record a newly installed lamp or print the history. On load, and once
 * after each install, UpdateLampHistory reads the status XML and lamp history from the IRemotePDA
 * given to the constructor, then fills the labels and the list. The install handler sends the new
 * serial number and today's date to the device and writes a diagnostic log entry. It then starts a
 * one-shot timer that refreshes the screen. Printing reads back what the labels and list already
 * show rather than querying the device again.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Text;
using System.Xml;
using ElveZa;
using ElveZa.Remote;




namespace ElveZa
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PDAChangeLamp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private ConsolePanel consolePanel1;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel10;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel currentState;
		private ConsoleLabel goodIgnit;
		private ConsoleLabel totalIgnit;
		private ConsoleListView lampHist;
		private System.Windows.Forms.Timer timer1;
		private ConsoleButton installButton;
		private ConsoleButton printButton;
		private ConsoleButton cancelButton;
		private System.ComponentModel.IContainer components;
		private string filename;
		private string parentHelpID;
		private ConsoleButton helpButton;
		/// <summary>
		/// Set by UpdateLampHistory from the status XML; it is read only on Load, where it hides
		/// the install button when a lamp memory device is present.
		/// </summary>
		private bool lampMemDeviceCurrentlyAccessible = false;

		/// <summary>
		/// Separates the fields of each ignition history record.
		/// </summary>
		private string delimiter = ",";
		/// <summary>
		/// Divides the fourth history field before it is added to the third to give the hours
		/// column.
		/// </summary>
		const float SECSPERMIN = 60.0f;
		private string CURRENT = Resources.GetString("PDAChangeLamp_Current");
		private string UNKNOWN = Resources.GetString("PDAChangeLamp_Unknown");
		private string CHANGELAMP = Resources.GetString("PDAChangeLamp_ChangeLamp");

		/// <summary>
		/// Stays null unless the IRemotePDA constructor assigns it; Load, install and the timer all
		/// dereference it.
		/// </summary>
		private ElveZa.Remote.IRemotePDA iRemotePDA = null;
		
		private IdentityInfo identityInfo = Identity.Info();

		public PDAChangeLamp()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ee)
			{
				TraceLog.WriteException(ee);
			}
		}

		public PDAChangeLamp( ElveZa.Remote.IRemotePDA iRemote )
		{
			try
			{
				InitializeComponent();
				AutoScaleMode = AutoScaleMode.Font;
				ConsoleStyles.ChangeBackground( this, BackgroundStyleType.FormPrimary );
				// Assigned last, so if any earlier step throws, the exception is swallowed and
				// iRemotePDA stays null.
				iRemotePDA = iRemote;
			}
			catch (Exception)
			{
				// leave screen as is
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDAChangeLamp));
			this.installButton = new ElveZa.ConsoleButton();
			this.lampHist = new ElveZa.ConsoleListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.printButton = new ElveZa.ConsoleButton();
			this.cancelButton = new ElveZa.ConsoleButton();
			this.consolePanel1 = new ElveZa.ConsolePanel();
			this.totalIgnit = new ElveZa.ConsoleLabel();
			this.goodIgnit = new ElveZa.ConsoleLabel();
			this.currentState = new ElveZa.ConsoleLabel();
			this.consoleLabel3 = new ElveZa.ConsoleLabel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.consoleLabel10 = new ElveZa.ConsoleLabel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.helpButton = new ElveZa.ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.installButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHist)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
			this.consolePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.totalIgnit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.goodIgnit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currentState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			this.SuspendLayout();
			// 
			// installButton
			// 
			this.installButton.BackColor = System.Drawing.Color.GreenYellow;
			this.installButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonDeviceControl;
			this.installButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonTextExtraSmall;
			this.installButton.Exclusive = false;
			resources.ApplyResources(this.installButton, "installButton");
			this.installButton.ForeColor = System.Drawing.Color.Black;
			this.installButton.HasError = false;
			this.installButton.Name = "installButton";
			this.installButton.Offline = false;
			this.installButton.ToolTip = "";
			this.installButton.UseVisualStyleBackColor = false;
			this.installButton.Click += new System.EventHandler(this.OnInstallButtonClicked);
			// 
			// lampHist
			// 
			this.lampHist.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.lampHist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1,
																					   this.columnHeader2,
																					   this.columnHeader3});
			this.lampHist.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.lampHist.ConsoleFontStyle = ElveZa.FontStyleType.ControlTextExtraSmall;
			this.lampHist.DefaultCustomDraw = false;
			this.lampHist.Exclusive = false;
			resources.ApplyResources(this.lampHist, "lampHist");
			this.lampHist.ForeColor = System.Drawing.Color.Navy;
			this.lampHist.FullyCustomHeader = false;
			this.lampHist.GridLines = true;
			this.lampHist.HeaderHeight = 0;
			this.lampHist.IncreaseHeaderHeight = 0;
			this.lampHist.Name = "lampHist";
			this.lampHist.Offline = false;
			this.lampHist.ShowScrollBars = true;
			this.lampHist.UseCompatibleStateImageBehavior = false;
			this.lampHist.View = System.Windows.Forms.View.Details;
			this.lampHist.VScrollbar = null;
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// printButton
			// 
			this.printButton.BackColor = System.Drawing.Color.GreenYellow;
			this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonDeviceControl;
			this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonTextExtraSmall;
			this.printButton.Exclusive = false;
			resources.ApplyResources(this.printButton, "printButton");
			this.printButton.ForeColor = System.Drawing.Color.Black;
			this.printButton.HasError = false;
			this.printButton.Name = "printButton";
			this.printButton.Offline = false;
			this.printButton.ToolTip = "";
			this.printButton.UseVisualStyleBackColor = false;
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonDeviceControl;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonTextExtraSmall;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.PDAChangeLampScreenCancelButton_Click);
			// 
			// consolePanel1
			// 
			this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.LabelTextSmall;
			this.consolePanel1.Controls.Add(this.totalIgnit);
			this.consolePanel1.Controls.Add(this.goodIgnit);
			this.consolePanel1.Controls.Add(this.currentState);
			this.consolePanel1.Controls.Add(this.consoleLabel3);
			this.consolePanel1.Controls.Add(this.consoleLabel1);
			this.consolePanel1.Controls.Add(this.consoleLabel2);
			this.consolePanel1.Controls.Add(this.consoleLabel10);
			this.consolePanel1.Exclusive = false;
			resources.ApplyResources(this.consolePanel1, "consolePanel1");
			this.consolePanel1.ForeColor = System.Drawing.Color.Red;
			this.consolePanel1.Name = "consolePanel1";
			this.consolePanel1.Offline = false;
			this.consolePanel1.RoundedCorners = true;
			// 
			// totalIgnit
			// 
			this.totalIgnit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.totalIgnit.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.totalIgnit.ConsoleFontStyle = ElveZa.FontStyleType.ControlTextSmall;
			this.totalIgnit.DecimalPlaces = -1;
			this.totalIgnit.Exclusive = false;
			resources.ApplyResources(this.totalIgnit, "totalIgnit");
			this.totalIgnit.ForeColor = System.Drawing.Color.Navy;
			this.totalIgnit.Name = "totalIgnit";
			this.totalIgnit.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSignificantFigures;
			this.totalIgnit.Offline = false;
			this.totalIgnit.WordWrap = false;
			// 
			// goodIgnit
			// 
			this.goodIgnit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.goodIgnit.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.goodIgnit.ConsoleFontStyle = ElveZa.FontStyleType.ControlTextSmall;
			this.goodIgnit.DecimalPlaces = -1;
			this.goodIgnit.Exclusive = false;
			resources.ApplyResources(this.goodIgnit, "goodIgnit");
			this.goodIgnit.ForeColor = System.Drawing.Color.Navy;
			this.goodIgnit.Name = "goodIgnit";
			this.goodIgnit.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSignificantFigures;
			this.goodIgnit.Offline = false;
			this.goodIgnit.WordWrap = false;
			// 
			// currentState
			// 
			this.currentState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.currentState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.currentState.ConsoleFontStyle = ElveZa.FontStyleType.ControlTextLarge;
			this.currentState.DecimalPlaces = -1;
			this.currentState.Exclusive = false;
			resources.ApplyResources(this.currentState, "currentState");
			this.currentState.ForeColor = System.Drawing.Color.Navy;
			this.currentState.Name = "currentState";
			this.currentState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSignificantFigures;
			this.currentState.Offline = false;
			this.currentState.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.LabelTextMedium;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSignificantFigures;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.LabelTextMedium;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSignificantFigures;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.LabelTextMedium;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSignificantFigures;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.WordWrap = false;
			// 
			// consoleLabel10
			// 
			this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.LabelTextLarge;
			this.consoleLabel10.DecimalPlaces = -1;
			this.consoleLabel10.Exclusive = false;
			resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
			this.consoleLabel10.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel10.Name = "consoleLabel10";
			this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatSignificantFigures;
			this.consoleLabel10.Offline = false;
			this.consoleLabel10.WordWrap = false;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// helpButton
			// 
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonDeviceControl;
			this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonTextExtraSmall;
			this.helpButton.Exclusive = false;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			this.helpButton.Visible = false;
			// 
			// PDAChangeLamp
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.CancelButton = this.cancelButton;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.consolePanel1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.printButton);
			this.Controls.Add(this.lampHist);
			this.Controls.Add(this.installButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PDAChangeLamp";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Activated += new System.EventHandler(this.PDAChangeLamp_Activated);
			this.Deactivate += new System.EventHandler(this.PDAChangeLamp_Deactivate);
			this.Load += new System.EventHandler(this.PDAChangeLamp_Load);
			((System.ComponentModel.ISupportInitialize)(this.installButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampHist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
			this.consolePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.totalIgnit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.goodIgnit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currentState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void PDAChangeLampScreenCancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void OnInstallButtonClicked(object sender, System.EventArgs e)
		{
			PDASetLampSerialNumber lampDialog = new PDASetLampSerialNumber();
			if (lampDialog.ShowDialog() == DialogResult.OK)
			{
				// ChangeLamp takes the install date as three separate floats, so today's date is
				// split into month, day and year.
				DateTime now = DateTime.Now;
				float month = now.Month;
				float day = now.Day;
				float year = now.Year;
				iRemotePDA.ChangeLamp(lampDialog.SerialNumberString, month, day, year);
				
				// Log change lamp event
				string fmt ="yyyy MMM dd";
				string lamp = Resources.GetString("PDAChangeLamp_Date") + now.ToString(fmt)+ "   " +
					Resources.GetString("PDAChangeLamp_SerialNumberPrompt") + lampDialog.SerialNumberString;
				LogWriter logWriter = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
				logWriter.Diagnostic(CHANGELAMP, PDAGlobals.Compat(iRemotePDA.Name).PDAName, lamp);
			}
			// Runs whether the dialog was accepted or cancelled; the 1000 ms timer then fires one
			// refresh about a second later.
			timer1.Enabled = true;
		}

		private void PDAChangeLamp_Load(object sender, System.EventArgs e)
		{
			try
			{
				UpdateLampHistory();
				// Visibility is decided only here, so refreshes after an install update the flag
				// but do not show or hide the button.
				installButton.Visible = !lampMemDeviceCurrentlyAccessible;
			}
			catch (Exception ee)
			{
				TraceLog.WriteException(ee);
			}
		}

		private void PDAChangeLamp_Activated(object sender, System.EventArgs e)
		{
			// Saves the current help context before replacing it, so the Deactivate handler can
			// restore it.
			F1HelpFilter.GetHelpID(ref filename, ref parentHelpID);
			F1HelpFilter.SetHelpID(identityInfo, this, "Changing_The_Lamp");
		}

		private void PDAChangeLamp_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename,parentHelpID);
		}

		private void UpdateLampHistory()
		{
			// The print handler takes the same lock, so a refresh and a print cannot interleave.
			lock(this)
			{
				// Get status info and create XML document for XPath navigation
				string statusXml = iRemotePDA.StatusXml;
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(statusXml);
				XmlNode statusRoot = xmlDoc.DocumentElement;

				// Get lamp history
				string lampSerial, goodIgnitions, totalIgnitions;
				string[] ignitions;
				iRemotePDA.GetLampHistory(out lampSerial, out goodIgnitions, out totalIgnitions, out ignitions);
				goodIgnit.Text = goodIgnitions;
				totalIgnit.Text = totalIgnitions;

				// Display lamp state
				string state = statusRoot.SelectSingleNode("Lamp").InnerText;
				currentState.Text = state;

				// Only enable install button if no lamp memory device installed (and if device supports lamp memory)
				bool supportsLampMemDevice = false;
				try
				{
					// If this lookup throws, the device is treated as lacking lamp memory support.
					supportsLampMemDevice = PDAGlobals.Compat(iRemotePDA.Name).SupportsLampMemDevice;
				}
				catch {;}
				if (supportsLampMemDevice)
					lampMemDeviceCurrentlyAccessible = System.Convert.ToBoolean( statusRoot.SelectSingleNode("HasLampMemDevice").InnerText);
				else
					lampMemDeviceCurrentlyAccessible = false;

				// Parse and populate the lamp history list
				lampHist.Items.Clear();
				// The list is already cleared, so a null history leaves it empty.
				if (ignitions == null) return;
				for (int c = 0; c < ignitions.Length; c++)
				{
					string current = ignitions[c];
					string[] splitStrings = null;
					splitStrings = current.Split(delimiter.ToCharArray());
					// Records with fewer than four fields are skipped; fields 0 to 3 are install
					// date, serial number and the two hours parts.
					if (splitStrings.Length > 3)
					{
						string hours;
						// Example: fields "12" and "30" give 12 + 30/60 = 12.5, shown as "12.50";
						// if either field is empty, the UNKNOWN text is shown instead.
						if (splitStrings[2] != "" && splitStrings[3] != "")
							hours = ((System.Convert.ToSingle(splitStrings[2], System.Globalization.NumberFormatInfo.InvariantInfo) +
								System.Convert.ToSingle(splitStrings[3], System.Globalization.NumberFormatInfo.InvariantInfo) / SECSPERMIN)).ToString("0.00");
						else
							hours = UNKNOWN;
						// The last record is taken as the lamp now installed, and its serial
						// number is suffixed with the CURRENT text.
						if (c == ignitions.Length - 1)
							splitStrings[1] += CURRENT;
						// The install date is parsed with the invariant culture, like the
						// invariant parsing used for the hours fields.
						System.DateTime dt = System.Convert.ToDateTime(splitStrings[0], System.Globalization.DateTimeFormatInfo.InvariantInfo);
						string fmt ="yyyy MMM dd";
						string install = dt.ToString(fmt);
						ListViewItem item = new ListViewItem(install);
						item.SubItems.Add(splitStrings[1]);
						item.SubItems.Add(hours);
						lampHist.Items.Add(item);
					}
				}
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// Disabled before refreshing, so each enable produces a single refresh even if
				// UpdateLampHistory throws.
				timer1.Enabled = false;
				UpdateLampHistory();
			}
			catch (Exception ee)
			{
				TraceLog.WriteException(ee);
			}
		}

		private void helpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		private void printButton_Click(object sender, System.EventArgs e)
		{
			// Create an Acquity Print Document
			AcquityPrintDocument newDoc = new AcquityPrintDocument(Resources.GetString("PDAChangeLamp_PrintTitle"));

			StringBuilder sb;
			lock(this)
			{
				sb = new StringBuilder();
				sb.Append(Resources.GetString("PDAChangeLamp_CurrentLamp"));
				// The State, GoodIgnitions and TotalIgnitions resource strings are format strings
				// with a placeholder for the label text.
				sb.AppendFormat(Resources.GetString("PDAChangeLamp_State"),currentState.Text);
				sb.AppendFormat(Resources.GetString("PDAChangeLamp_GoodIgnitions"),goodIgnit.Text);
				sb.AppendFormat(Resources.GetString("PDAChangeLamp_TotalIgnitions"),totalIgnit.Text);
				newDoc.AddText(sb.ToString());
				int listSize = lampHist.Items.Count;
				// Print List
				string headerTxt = null;
				string fontName = Resources.GetString("Scan_PrintFontName");
				float fontSize = ConsoleFontDef.GetFontSize(Resources.GetString("Scan_PrintFontSize"));
				FontStyle fontStyle = ConsoleFontDef.GetFontStyle(Resources.GetString("Scan_PrintFontStyle"));
				Font font = new Font(fontName, fontSize, fontStyle);
				// Reset so the summary text already added to the document is not repeated in the
				// first history line.
				sb.Length = 0;
				for (int ii=0; ii<listSize; ii++)
				{
					ListViewItem item = lampHist.Items[ii];
					sb.Length = 0;
					string fmt = Resources.GetString("ChangeLamp_PrintLineNumber");
					sb.AppendFormat(fmt, (ii+1));
					if(ii+1 < 10)
						sb.Append("  ");
					else if (ii+1 < 100)
						sb.Append(" ");
					sb.AppendFormat(Resources.GetString("PDAChangeLamp_InstallDate"),item.SubItems[0].Text);
					// Items built by UpdateLampHistory always have three subitems; these checks
					// only matter for items with fewer.
					if (item.SubItems.Count > 1)
						sb.AppendFormat(Resources.GetString("PDAChangeLamp_SerialNumber"),item.SubItems[1].Text);
					if (item.SubItems.Count > 2)
						sb.AppendFormat(Resources.GetString("PDAChangeLamp_Hours"),item.SubItems[2].Text);
					sb.Append("\r\n");
					headerTxt = sb.ToString();
					newDoc.AddText(headerTxt, font);
				} // end for
			} // lock

			// Print doc via print dialog
			PrintDialog printDialog = new PrintDialog();
			printDialog.Document = newDoc;
			DialogResult pd = printDialog.ShowDialog();
			if (pd == DialogResult.OK)
			{
				// The printer chosen in the dialog is copied onto the document before Print.
				newDoc.PrinterSettings = printDialog.PrinterSettings;
				newDoc.Print();
			}
		}

	}
}
