/*
 * Shows a fixed dialog that lists the sample organizers found in the remote system's XML
 * instrument list and lets the user pick one by serial number. The constructor builds an empty
 * three-column table bound read-only to a DataGrid, then calls Scan, which parses the XML, fills
 * both the table and the dropdown, and sizes the grid columns to fit. After a scan, the first
 * dropdown entry is a localized not-selected placeholder, which SerialNumber reports as an empty
 * string. IpAddress looks the chosen serial number up again in the XML document kept from the last
 * scan. A detail button, hidden outside service mode, shows or hides the grid and rescan button by
 * resizing the form, and activation events swap the F1 help context in and out.
 */
using System.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

using ElveZa;


namespace ElveZa {
    [ComVisible(false)]
	public class SMConfiguration : System.Windows.Forms.Form {

		/// <summary>
		/// Holds the single table "SampleOrganizers", which the code reaches both by index 0 and by
		/// name, so it must stay the first table.
		/// </summary>
		private DataSet data = null;
		private DataView view =null;
	    private ConsoleButton ASConfigScreenOKButton;
	    private ConsoleButton ASConfigScreenCancelButton;
	    private ConsoleLabel consoleLabel1;
		/// <summary>
		/// Compared with each row's owner in AddRow to decide whether the owner cell shows the
		/// localized selected text.
		/// </summary>
		private string autosamplerSerialNumber = "";
	    private ConsoleButton scanButton;
		private System.Windows.Forms.DataGrid sampleOrganizerList;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Placeholder text that Scan puts at dropdown index 0, so it must be loaded before the
		/// first Scan.
		/// </summary>
		string notSelected;
	    private ConsoleDropdown elevatorSerialNumber;
		/// <summary>
		/// The instrument list parsed by the last Scan; it stays null until a scan gets a non-empty
		/// list, and IpAddress returns an empty string while it is null.
		/// </summary>
		private System.Xml.XmlDocument doc;
		private bool expanded=false;
	    private ConsoleButton detailButton;
		/// <summary>
		/// Help context saved when the form is activated and restored when it is deactivated.
		/// </summary>
		string filename, keyword, chmfilename;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
	    private ConsoleButton helpButton;

		// Default constructor
		private SMConfiguration() 	{}

        // public constructor for AS
        public SMConfiguration(string smSN) {
			
			InitializeComponent();
			ConsoleStyles.ChangeBackground( this, BackgroundStyleType.PanelOutlineMdBgColor);

			// Must run before the DataView is built, because data is null until CreateTable
			// assigns it.
			CreateTable();

			view = new DataView(data.Tables[0]);
			sampleOrganizerList.SetDataBinding(view, "");
			view.AllowNew = false;
			view.AllowEdit = false;
			view.AllowDelete = false;

			sampleOrganizerList.HeaderFont =ConsoleStyles.GetFont( FontStyleType.PanelDropDownFn );
			sampleOrganizerList.CaptionFont =ConsoleStyles.GetFont( FontStyleType.PanelDropDownFn );
			sampleOrganizerList.Font =ConsoleStyles.GetFont( FontStyleType.PanelDropDownFn );

			notSelected = Resources.GetString("SMConfiguration_NotSelected");

            autosamplerSerialNumber = smSN;

            // Relies on notSelected and the table being set up above.
            Scan();

			// update sampleOrganizerList's caption text
			sampleOrganizerList.CaptionText = Resources.GetString("SMConfiguration_SampleOrganizersFound");

			// make sure detail button only visible in service mode
			if( Globals.isServiceMode == false)
				detailButton.Visible = false;
		}
		
		#region Default_Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMConfiguration));
			this.ASConfigScreenOKButton = new ElveZa.ConsoleButton();
			this.ASConfigScreenCancelButton = new ElveZa.ConsoleButton();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.elevatorSerialNumber = new ElveZa.ConsoleDropdown();
			this.scanButton = new ElveZa.ConsoleButton();
			this.sampleOrganizerList = new System.Windows.Forms.DataGrid();
			this.detailButton = new ElveZa.ConsoleButton();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.helpButton = new ElveZa.ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.ASConfigScreenOKButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ASConfigScreenCancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.elevatorSerialNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scanButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleOrganizerList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.detailButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			this.SuspendLayout();
			// 
			// ASConfigScreenOKButton
			// 
			this.ASConfigScreenOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ASConfigScreenOKButton.BackColor = System.Drawing.Color.GreenYellow;
			this.ASConfigScreenOKButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonOutlineBgColor;
			this.ASConfigScreenOKButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonFn;
			this.ASConfigScreenOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ASConfigScreenOKButton.Exclusive = false;
			this.ASConfigScreenOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ASConfigScreenOKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.ASConfigScreenOKButton.ForeColor = System.Drawing.Color.Black;
			this.ASConfigScreenOKButton.HasError = false;
			this.ASConfigScreenOKButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ASConfigScreenOKButton, "ASConfigScreenOKButton");
			this.ASConfigScreenOKButton.Name = "ASConfigScreenOKButton";
			this.ASConfigScreenOKButton.Offline = false;
			this.ASConfigScreenOKButton.TabIndex = 4;
			this.ASConfigScreenOKButton.ToolTip = "";
			this.ASConfigScreenOKButton.UseVisualStyleBackColor = false;
			// 
			// ASConfigScreenCancelButton
			// 
			this.ASConfigScreenCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ASConfigScreenCancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.ASConfigScreenCancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonOutlineBgColor;
			this.ASConfigScreenCancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonFn;
			this.ASConfigScreenCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ASConfigScreenCancelButton.Exclusive = false;
			this.ASConfigScreenCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ASConfigScreenCancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.ASConfigScreenCancelButton.ForeColor = System.Drawing.Color.Black;
			this.ASConfigScreenCancelButton.HasError = false;
			this.ASConfigScreenCancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ASConfigScreenCancelButton, "ASConfigScreenCancelButton");
			this.ASConfigScreenCancelButton.Name = "ASConfigScreenCancelButton";
			this.ASConfigScreenCancelButton.Offline = false;
			this.ASConfigScreenCancelButton.TabIndex = 5;
			this.ASConfigScreenCancelButton.ToolTip = "";
			this.ASConfigScreenCancelButton.UseVisualStyleBackColor = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelOutlineMdBgColor;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.PanelLabelFn;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Generic;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.TabIndex = 0;
			this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.consoleLabel1.WordWrap = false;
			// 
			// elevatorSerialNumber
			// 
			this.elevatorSerialNumber.BackColor = System.Drawing.Color.White;
			this.elevatorSerialNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelOutlineDRBgColor;
			this.elevatorSerialNumber.ConsoleFontStyle = ElveZa.FontStyleType.PanelDropDownFn;
			this.elevatorSerialNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.elevatorSerialNumber.Exclusive = false;
			this.elevatorSerialNumber.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.elevatorSerialNumber.ForeColor = System.Drawing.Color.Navy;
			this.elevatorSerialNumber.HasError = false;
			this.elevatorSerialNumber.Images = null;
			this.elevatorSerialNumber.ItemHeight = 13;
			resources.ApplyResources(this.elevatorSerialNumber, "elevatorSerialNumber");
			this.elevatorSerialNumber.Name = "elevatorSerialNumber";
			this.elevatorSerialNumber.Offline = false;
			this.elevatorSerialNumber.TabIndex = 1;
			this.elevatorSerialNumber.ToolTip = "";
			// 
			// scanButton
			// 
			this.scanButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.scanButton.BackColor = System.Drawing.Color.GreenYellow;
			this.scanButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonOutlineBgColor;
			this.scanButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonFn;
			this.scanButton.Exclusive = false;
			this.scanButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.scanButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.scanButton.ForeColor = System.Drawing.Color.Black;
			this.scanButton.HasError = false;
			this.scanButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.scanButton, "scanButton");
			this.scanButton.Name = "scanButton";
			this.scanButton.Offline = false;
			this.scanButton.TabIndex = 3;
			this.scanButton.ToolTip = "";
			this.scanButton.UseVisualStyleBackColor = false;
			this.scanButton.Visible = false;
			this.scanButton.Click += new System.EventHandler(this.scanButton_Click);
			// 
			// sampleOrganizerList
			// 
			this.sampleOrganizerList.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.sampleOrganizerList.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.sampleOrganizerList.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.sampleOrganizerList.CaptionForeColor = System.Drawing.Color.SlateGray;
			this.sampleOrganizerList.CaptionText = "Sample Organizers Found";
			this.sampleOrganizerList.DataMember = "";
			this.sampleOrganizerList.Font = new System.Drawing.Font("Tahoma", 8F);
			this.sampleOrganizerList.ForeColor = System.Drawing.Color.Navy;
			this.sampleOrganizerList.GridLineColor = System.Drawing.Color.SteelBlue;
			this.sampleOrganizerList.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(200)), ((System.Byte)(222)));
			this.sampleOrganizerList.HeaderForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.sampleOrganizerList, "sampleOrganizerList");
			this.sampleOrganizerList.Name = "sampleOrganizerList";
			this.sampleOrganizerList.TabIndex = 6;
			this.sampleOrganizerList.Visible = false;
			// 
			// detailButton
			// 
			this.detailButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.detailButton.BackColor = System.Drawing.Color.GreenYellow;
			this.detailButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonOutlineBgColor;
			this.detailButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonFn;
			this.detailButton.Exclusive = false;
			this.detailButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.detailButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.detailButton.ForeColor = System.Drawing.Color.Black;
			this.detailButton.HasError = false;
			this.detailButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.detailButton, "detailButton");
			this.detailButton.Name = "detailButton";
			this.detailButton.Offline = false;
			this.detailButton.TabIndex = 2;
			this.detailButton.ToolTip = "";
			this.detailButton.UseVisualStyleBackColor = false;
			this.detailButton.Click += new System.EventHandler(this.detailButton_Click);
			// 
			// helpButton
			// 
			this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonOutlineBgColor;
			this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonFn;
			this.helpButton.Exclusive = false;
			this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.TabIndex = 252;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Visible = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// SMConfiguration
			// 
			this.AcceptButton = this.ASConfigScreenOKButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.CancelButton = this.ASConfigScreenCancelButton;
			this.ClientSize = new System.Drawing.Size(370, 120);
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.detailButton);
			this.Controls.Add(this.scanButton);
			this.Controls.Add(this.elevatorSerialNumber);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.ASConfigScreenCancelButton);
			this.Controls.Add(this.ASConfigScreenOKButton);
			this.Controls.Add(this.sampleOrganizerList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SMConfiguration";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.SOConfiguration_Deactivate);
			this.Activated += new System.EventHandler(this.SOConfiguration_Activated);
			((System.ComponentModel.ISupportInitialize)(this.ASConfigScreenOKButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ASConfigScreenCancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.elevatorSerialNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.scanButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleOrganizerList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.detailButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		// properties to read user input
		public string SerialNumber {
			get {
				// The placeholder item comes back as an empty string, so callers never see the
				// localized placeholder text.
				string sn = (string)elevatorSerialNumber.SelectedItem;
				if (sn == notSelected) 
					sn = "";
				return sn;
			}
			set {
				elevatorSerialNumber.SelectedItem = value;
				// A value that matches no item leaves the index negative, and the selection then
				// falls back to the placeholder.
				if (elevatorSerialNumber.SelectedIndex < 0) 
					elevatorSerialNumber.SelectedIndex = 0;
			}
		}

		// getter only property to read selected sample organizer's IP address
		public string IpAddress {
			get {
				string result = "";
				string sn = SerialNumber;
				// Only children named as sample organizers are checked, and the first one with a
				// matching serial number gives the address.
				if (sn.Length > 0 && doc != null) {
					foreach (XmlNode node in doc.DocumentElement.ChildNodes) {
						if (node["Name"].InnerText == "ACQUITY Sample Organizer") {
							if (sn == node["SerialNumber"].InnerText) {
								result = node["Address"].InnerText;
								break;
							}
						}
					}
				}
				return result;
			}
		}

		//
		//  scanButton_Click     scan button click event handler
		//
		private void scanButton_Click(object sender, System.EventArgs e) {
			Scan();
		}

		// 
		// Autosize
		//
		private void AutoSize() {
			foreach(DataColumn column in  data.Tables[0].Columns) 
				AutoSizeColumn(column.ColumnName);
		}

		private void AutoSizeColumn(string columnName) {
			// The grid indexer reads cells in view order, which matches table order here because
			// the view is unsorted and unfiltered.
			int rows = data.Tables["SampleOrganizers"].Rows.Count;
			Graphics g = Graphics.FromHwnd(sampleOrganizerList.Handle);
			StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic);
			// Starts from the header caption's width, so a column is never narrower than its
			// header; 500 caps the layout width used for measuring.
			float maxWidth = g.MeasureString(data.Tables["SampleOrganizers"].Columns[columnName].Caption.ToString(), 
				sampleOrganizerList.Font, 500, stringFormat).Width;

			int colOrd = data.Tables["SampleOrganizers"].Columns[columnName].Ordinal;
			SizeF currentSize;
			DataGridTableStyle tableStyle;

			//	check each row to determine width
			for (int row=0; row < rows; row++) {
				currentSize = g.MeasureString( sampleOrganizerList[row, colOrd].ToString(), 
					sampleOrganizerList.Font, 500, stringFormat);

				if (currentSize.Width > maxWidth) 
					maxWidth = currentSize.Width;
			} 

			g.Dispose();
			tableStyle = sampleOrganizerList.TableStyles["SampleOrganizers"];
			// The cast truncates before the margin is added, so a measured width of 83.7 becomes
			// 83 + 16 = 99.
			tableStyle.GridColumnStyles[columnName].Width = ((int)maxWidth + 16);  // allow for margins
		}

		//
		//  CreateTable     Creates "SampleOrganizers" table and view.  Builds DataGrid
		//
	    private void CreateTable() {
			data = new DataSet();
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			tableStyle.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.PanelOutlineMdBgColor ); 
			tableStyle.AlternatingBackColor = Color.Ivory;
			tableStyle.HeaderBackColor = ConsoleStyles.GetColor( BackgroundStyleType.PanelOutlineDBgColor); 
			tableStyle.MappingName = "SampleOrganizers";
			// The style's MappingName must equal this table name, or the grid ignores these column
			// styles and AutoSizeColumn cannot find the style by name.
			data.Tables.Add("SampleOrganizers");
			// must set in form so that it will be available for datagrid methods
			sampleOrganizerList.TableStyles.Add(tableStyle);

			// Serial number column
			DataColumn cSerialNumber = data.Tables[0].Columns.Add("SerialNumber", typeof(string));
			cSerialNumber.Caption = Resources.GetString("SMConfiguration_Caption_SerialNumber");
			DataGridTextBoxColumn tbcSerialNumber = new DataGridTextBoxColumn();
			tbcSerialNumber.HeaderText = cSerialNumber.Caption;   // Assigns localized caption
			tbcSerialNumber.MappingName = "SerialNumber";
			tableStyle.GridColumnStyles.Add(tbcSerialNumber);

			// Address column
			DataColumn cAddress = data.Tables[0].Columns.Add("Address", typeof(string));
			cAddress.Caption = Resources.GetString("SMConfiguration_Caption_Address");
			DataGridTextBoxColumn tbcAddress = new DataGridTextBoxColumn();
			tbcAddress.HeaderText = cAddress.Caption;   // Assigns localized caption
			tbcAddress.MappingName = "Address";
			tableStyle.GridColumnStyles.Add(tbcAddress);

			// Owner column
			DataColumn cOwner = data.Tables[0].Columns.Add("Owner", typeof(string));
			cOwner.Caption = Resources.GetString("SMConfiguration_Caption_Owner");
			DataGridTextBoxColumn tbcOwner = new DataGridTextBoxColumn();
			tbcOwner.HeaderText = cOwner.Caption;   // Assigns localized caption
			tbcOwner.MappingName = "Owner";
			tableStyle.GridColumnStyles.Add(tbcOwner);
		}

		//
		//  AddRow     Adds a row to the SampleOrganizers table
		//
		private void AddRow(string address, string sn, string owner) {
			DataRow newRow;
			newRow = data.Tables[0].NewRow();
			newRow["Address"] = address;
			newRow["SerialNumber"] = sn;
			// For example, with autosamplerSerialNumber "A1", an owner of "A1" shows the selected
			// text, while "B2" is shown as is.
			if (owner == autosamplerSerialNumber)
				newRow["Owner"] = Resources.GetString("SMConfiguration_Selected");
			else
				newRow["Owner"] = owner;
			data.Tables[0].Rows.Add(newRow);
		}

		//
		// Scan
		//
		private void Scan() {

			string instrumentList = Globals.Remote.RemoteSystem.InstrumentList;
			string previousSerialNumber = "";

			// initialize
			elevatorSerialNumber.Items.Clear();
			elevatorSerialNumber.Items.Add(notSelected);
			// Clearing both the dropdown and the table first keeps a rescan from duplicating rows
			// and items.
			data.Tables[0].Clear();

			int numOfSMs = 0;

			if (instrumentList != null && instrumentList.Length > 0) 
			{
				doc = new XmlDocument();
				// Malformed XML makes LoadXml throw, and nothing in Scan catches it.
				doc.LoadXml(instrumentList);

				foreach(XmlNode node in doc.DocumentElement.ChildNodes)
				{
					if (node["Name"].InnerText == "ACQUITY Sample Organizer") 
					{
						string sn = node["SerialNumber"].InnerText;
						string ip  = node["Address"].InnerText;
						string owner = "";
						AddRow(ip, sn, owner);

						elevatorSerialNumber.Items.Add(sn);
					}
					// Counts every child node, not only organizers, so columns are autosized
					// whenever the list holds any instrument.
					numOfSMs++;
				}
			} 

			if (numOfSMs > 0) {
				// update autosize
				AutoSize();
			}

			int ix = -1;
			if (previousSerialNumber.Length > 0)
				ix = elevatorSerialNumber.FindString(previousSerialNumber);

			// Any failed lookup selects the placeholder at index 0.
			if (ix < 0) ix = 0;
			elevatorSerialNumber.SelectedIndex = ix;
		}

		// detailButton_Click   user click on button for more or less info
		private void detailButton_Click(object sender, System.EventArgs e) {

			// Toggles between a compact 152-pixel form and a 304-pixel form that shows the grid
			// and the rescan button.
			if (expanded) {
				expanded = false;
				sampleOrganizerList.Visible = false;
                this.Height = 152;
				detailButton.Text = Resources.GetString("SMConfiguration_ShowDetail");
				scanButton.Visible = false;
			}
			else {
				expanded = true;
				sampleOrganizerList.Visible = true;
				this.Height = 304;  // values hard-coded from visual inspection
				detailButton.Text = Resources.GetString("SMConfiguration_HideDetail");
				scanButton.Visible = true;
			}
		}

		private void SOConfiguration_Activated(object sender, System.EventArgs e)
		{
			// Saves the current help ID before SetDriverHelp replaces it, so the Deactivate
			// handler can restore it; swapping these two calls would save this form's own help ID
			// instead.
			F1HelpFilter.GetHelpID(ref filename,ref keyword,ref chmfilename);
			F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Config_Organizer");
		}

		private void helpButton_Click(object sender, System.EventArgs e)
		{
			// Only reachable once helpButton is made visible, since the designer hides it.
			F1HelpFilter.ShowContextHelp();
		}

		private void SOConfiguration_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename,keyword,chmfilename);
		}
	}
}
