/*
 * Shows log records from a database in a form. Three dropdowns (date range, log class and source)
 * drive QueryDB, which builds a SELECT statement and hands it to a thread-pool thread. That thread
 * fills a DataSet under a lock on the shared LogWriter. Results return to the UI thread through
 * BeginInvoke, and UpdateDataSet drops any result whose command no longer equals m_latestQuery, so
 * only the newest query is shown. UpdateDataSet adds HELP and HELPID columns, turns class codes
 * into display text, rebuilds the grid's column styles and widths, and refreshes the detail pane,
 * which shows the selected row's DATA as text or, when it is XML, as a second grid. LogViewer_Load
 * fills the source dropdown with _bSuspendUpdates set, so its own selection changes start no
 * query; printing, a thirty-day text export and a new-entry dialog are also offered.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Globalization;


using ElveZa;
using ElveZa.Remote;

namespace ElveZa {
	public class LogViewer : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private ElveZa.ConsoleDropdown dateRange;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private ElveZa.ConsoleLabel label1;
		private ElveZa.ConsoleTextBox dataTextBox;
		/// <summary>
		/// Shared by the pool-thread query, LogViewer_Load and ServiceExport; FillDataSet locks on
		/// this object while it resets the context and fills.
		/// </summary>
		private LogWriter m_logWriter;
		private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
		private ElveZa.ConsoleDropdown filter;
		private System.Windows.Forms.DataGrid resultGrid;
		private System.ComponentModel.Container components;
		private ElveZa.ConsoleDropdown InstrumentSelection;
		private ElveZa.ConsoleLabel consoleLabel1;
		private ElveZa.ConsoleLabel consoleLabel2;
		private ElveZa.ConsoleLabel consoleLabel3;
		/// <summary>
		/// Help context saved by F1HelpFilter.GetHelpID when this form is activated and handed back
		/// when it is deactivated, so the help that was in use before is restored.
		/// </summary>
		string filename,keyword,chmfilename;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ElveZa.ConsoleLabel consoleLabel4;
		/// <summary>
		/// Remote instrument interfaces read once in the constructor; their non-empty names become
		/// the sources of the current system and entries of the source dropdown.
		/// </summary>
		private ElveZa.Remote.IInstrumentBase[] iInstrumentBases;

		/// <summary>
		/// Set by AddToolbar in the constructor; stays null if the constructor fails before that
		/// call.
		/// </summary>
		public ConsoleToolBar toolbar = null; 
		/// <summary>
		/// Set while LogViewer_Load changes dropdown selections, so the SelectedIndexChanged
		/// handlers reach QueryDB and return at once instead of starting one query per change.
		/// </summary>
		private bool _bSuspendUpdates = false;
		// Command of the most recent query; results of any other command are not shown.
		private volatile string m_latestQuery = null;

		/// <summary>
		/// All steps run inside one try block: a failure in any of them is only logged, and the
		/// steps after it are skipped.
		/// </summary>
		public LogViewer() {
			try {
				// The writer exists before any handler can run; its context is set again before
				// each query.
				m_logWriter = new LogWriter(Globals.Remote.RemoteSystem.GetContext());

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				
				// Clearing the designer's data member lets the grid bind straight to the DataTable
				// later assigned as DataSource, which is the pair that the BindingContext lookups
				// elsewhere use.
				dataGrid1.DataMember="";
				topMenu = AddMenu();
				toolbar = AddToolbar(this);

				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Background);
				ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Background);
				ConsoleStyles.ChangeFont(topMenu, FontStyleType.LargeText);

				ConsoleStyles.ChangeBackground(panel1, BackgroundStyleType.Aux1);
				ConsoleStyles.ChangeBackground(panel2, BackgroundStyleType.Aux1);

				iInstrumentBases = Globals.Remote.RemoteInterfaces;

				// The order matters: LogViewer_Load selects index 5, the last entry, so the view
				// starts with all dates, while QueryDB matches the entry texts, not their indexes.
				dateRange.Items.Clear();
				dateRange.Items.Add(Resources.GetString("LogViewer_Today")); 
				dateRange.Items.Add(Resources.GetString("LogViewer_SinceYesterday"));
				dateRange.Items.Add(Resources.GetString("LogViewer_PastWeek"));
				dateRange.Items.Add(Resources.GetString("LogViewer_PastMonth"));
				dateRange.Items.Add(Resources.GetString("LogViewer_PastYear"));
				dateRange.Items.Add(Resources.GetString("LogViewer_All"));

				// LogViewer_Load selects index 0 here, so the first query shows errors, which
				// ClassName maps to the class Alarm.
				filter.Items.Clear();
				filter.Items.Add(Resources.GetString("LogViewer_Errors"));
				filter.Items.Add(Resources.GetString("LogViewer_UserLogEntries"));
				filter.Items.Add(Resources.GetString("LogViewer_Diagnostic"));
				filter.Items.Add(Resources.GetString("LogViewer_Run"));
				filter.Items.Add(Resources.GetString("LogViewer_All"));

				// The designer colours are replaced with the console style colours; UpdateDataSet
				// copies dataGrid1's values into each new table style.
				ConsoleStyles.ChangeBackground(resultGrid, BackgroundStyleType.Aux1);
				resultGrid.HeaderBackColor= ConsoleStyles.GetColor(BackgroundStyleType.Aux3);
				resultGrid.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Aux1);
				resultGrid.CaptionBackColor = ConsoleStyles.GetColor(BackgroundStyleType.Aux1);
				resultGrid.BackgroundColor = ConsoleStyles.GetColor(BackgroundStyleType.Aux1);
				resultGrid.HeaderFont = ConsoleStyles.GetFont(FontStyleType.Label);
				resultGrid.CaptionFont=ConsoleStyles.GetFont(FontStyleType.Label);
				resultGrid.Font=ConsoleStyles.GetFont(FontStyleType.Label);

				ConsoleStyles.ChangeBackground(dataGrid1, BackgroundStyleType.Aux1);
				dataGrid1.HeaderBackColor= ConsoleStyles.GetColor(BackgroundStyleType.Aux3);
				dataGrid1.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Aux1);
				dataGrid1.CaptionBackColor = ConsoleStyles.GetColor(BackgroundStyleType.Aux1);
				dataGrid1.BackgroundColor = ConsoleStyles.GetColor(BackgroundStyleType.Aux1);
				dataGrid1.AlternatingBackColor = Color.Ivory;
				dataGrid1.HeaderFont = ConsoleStyles.GetFont(FontStyleType.Label);
				dataGrid1.CaptionFont=ConsoleStyles.GetFont(FontStyleType.SmallLabel);
				dataGrid1.Font=ConsoleStyles.GetFont(FontStyleType.Label);
			} catch (Exception e) {
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// Builds the top menu: disabled View and Configure entries, a Maintain entry whose single
		/// item opens the AddLogEntry dialog, a Troubleshoot entry filled by Globals, and the help
		/// menu. The menu is added to this form's controls and returned.
		/// </summary>
		public Crownwood.DotNetMagic.Menus.MenuControl AddMenu() {
			Crownwood.DotNetMagic.Menus.MenuControl menubar = Globals.CreateMenu() ;
			
			Crownwood.DotNetMagic.Menus.MenuCommand view = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuControl"));
			menubar.MenuCommands.Add(view);
			view.Enabled = false;
			Crownwood.DotNetMagic.Menus.MenuCommand configure = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuConfigure"));
			menubar.MenuCommands.Add(configure);
			configure.Enabled = false;

			Crownwood.DotNetMagic.Menus.MenuCommand maintenance = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuMaintain"));
			menubar.MenuCommands.Add(maintenance);
			Crownwood.DotNetMagic.Menus.MenuCommand addLog;
			maintenance.MenuCommands.AddRange( new Crownwood.DotNetMagic.Menus.MenuCommand[] {
				addLog = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuCreateLogEntry"))
  					});
			// The handler is attached after AddRange because the item is created inside the array
			// initialiser.
			addLog.Click += new System.EventHandler(addLog_Click);
			Crownwood.DotNetMagic.Menus.MenuCommand troubleshoot = 
                new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuTroubleshoot")) ;
			menubar.MenuCommands.Add(troubleshoot) ;
			Globals.AddServiceMenuItems(troubleshoot) ;
		
			Globals.AddHelpMenu(menubar) ;
			
			Controls.Add(menubar);
			return menubar;
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogViewer));
			this.panel1 = new System.Windows.Forms.Panel();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new ElveZa.ConsoleLabel();
			this.dataTextBox = new ElveZa.ConsoleTextBox();
			this.resultGrid = new System.Windows.Forms.DataGrid();
			this.dateRange = new ElveZa.ConsoleDropdown();
			this.filter = new ElveZa.ConsoleDropdown();
			this.InstrumentSelection = new ElveZa.ConsoleDropdown();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.consoleLabel3 = new ElveZa.ConsoleLabel();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.consoleLabel4 = new ElveZa.ConsoleLabel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateRange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InstrumentSelection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.panel1.Controls.Add(this.consoleLabel4);
			this.panel1.Controls.Add(this.dataGrid1);
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.panel2);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.TabIndex = 1;
			// 
			// dataGrid1
			// 
			this.dataGrid1.AllowSorting = false;
			this.dataGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.dataGrid1.CaptionForeColor = System.Drawing.Color.SlateGray;
			this.dataGrid1.CaptionText = "records";
			this.dataGrid1.DataMember = "ACQUITYDATA";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.dataGrid1.ForeColor = System.Drawing.Color.Navy;
			this.dataGrid1.GridLineColor = System.Drawing.Color.SteelBlue;
			this.dataGrid1.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.dataGrid1.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(183)), ((System.Byte)(203)), ((System.Byte)(225)));
			this.dataGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.dataGrid1.HeaderForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.dataGrid1, "dataGrid1");
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ParentRowsForeColor = System.Drawing.Color.Black;
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.TabIndex = 2;
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			this.dataGrid1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LogViewer_KeyUp);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.MinExtra = 100;
			this.splitter1.MinSize = 60;
			this.splitter1.Name = "splitter1";
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.dataTextBox);
			this.panel2.Controls.Add(this.resultGrid);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.panel2.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Aux1;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.SlateGray;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
			this.label1.Offline = false;
			this.label1.TabIndex = 0;
			this.label1.WordWrap = false;
			// 
			// dataTextBox
			// 
			this.dataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.dataTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.dataTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Aux1;
			this.dataTextBox.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.dataTextBox.Exclusive = false;
			this.dataTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.dataTextBox.ForeColor = System.Drawing.Color.Navy;
			this.dataTextBox.HasError = false;
			this.dataTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
			this.dataTextBox.InvariantText = "";
			this.dataTextBox.IsSimpleText = true;
			resources.ApplyResources(this.dataTextBox, "dataTextBox");
			this.dataTextBox.Multiline = true;
			this.dataTextBox.Name = "dataTextBox";
			this.dataTextBox.OffIsZero = false;
			this.dataTextBox.Offline = false;
			this.dataTextBox.ReadOnly = true;
			this.dataTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataTextBox.TabIndex = 1;
			this.dataTextBox.ToolTip = "";
			this.dataTextBox.ValidationElement = null;
			this.dataTextBox.ValidationSchema = null;
			this.dataTextBox.ValidationXPath = null;
			this.dataTextBox.Value = 0F;
			// 
			// resultGrid
			// 
			this.resultGrid.AllowSorting = false;
			this.resultGrid.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.resultGrid.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resultGrid.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resultGrid.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resultGrid.CaptionForeColor = System.Drawing.Color.SlateGray;
			this.resultGrid.CaptionText = "details of current record";
			this.resultGrid.DataMember = "ACQUITYDATA";
			this.resultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resultGrid.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.resultGrid.ForeColor = System.Drawing.Color.Navy;
			this.resultGrid.GridLineColor = System.Drawing.Color.SteelBlue;
			this.resultGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.resultGrid.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resultGrid.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.resultGrid.HeaderForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.resultGrid, "resultGrid");
			this.resultGrid.Name = "resultGrid";
			this.resultGrid.ParentRowsForeColor = System.Drawing.Color.Black;
			this.resultGrid.ReadOnly = true;
			this.resultGrid.TabIndex = 5;
			this.resultGrid.Visible = false;
			// 
			// dateRange
			// 
			this.dateRange.BackColor = System.Drawing.Color.White;
			this.dateRange.ConsoleBackStyle = ElveZa.BackgroundStyleType.Value;
			this.dateRange.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.dateRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dateRange.Exclusive = false;
			this.dateRange.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.dateRange.ForeColor = System.Drawing.Color.Navy;
			this.dateRange.HasError = false;
			this.dateRange.ItemHeight = 13;
			resources.ApplyResources(this.dateRange, "dateRange");
			this.dateRange.Name = "dateRange";
			this.dateRange.Offline = false;
			this.dateRange.TabIndex = 2;
			this.dateRange.ToolTip = "";
			this.dateRange.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// filter
			// 
			this.filter.BackColor = System.Drawing.Color.White;
			this.filter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Value;
			this.filter.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.filter.Exclusive = false;
			this.filter.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.filter.ForeColor = System.Drawing.Color.Navy;
			this.filter.HasError = false;
			this.filter.ItemHeight = 13;
			resources.ApplyResources(this.filter, "filter");
			this.filter.Name = "filter";
			this.filter.Offline = false;
			this.filter.TabIndex = 4;
			this.filter.ToolTip = "";
			this.filter.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// InstrumentSelection
			// 
			this.InstrumentSelection.BackColor = System.Drawing.Color.White;
			this.InstrumentSelection.ConsoleBackStyle = ElveZa.BackgroundStyleType.Value;
			this.InstrumentSelection.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.InstrumentSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.InstrumentSelection.Exclusive = false;
			this.InstrumentSelection.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.InstrumentSelection.ForeColor = System.Drawing.Color.Navy;
			this.InstrumentSelection.HasError = false;
			this.InstrumentSelection.ItemHeight = 13;
			resources.ApplyResources(this.InstrumentSelection, "InstrumentSelection");
			this.InstrumentSelection.Name = "InstrumentSelection";
			this.InstrumentSelection.Offline = false;
			this.InstrumentSelection.TabIndex = 4;
			this.InstrumentSelection.ToolTip = "";
			this.InstrumentSelection.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.TabIndex = 7;
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.TabIndex = 8;
			this.consoleLabel2.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
			this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.TabIndex = 9;
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Aux1;
			this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
			this.consoleLabel4.DecimalPlaces = -1;
			this.consoleLabel4.Exclusive = false;
			this.consoleLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel4.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.TabIndex = 5;
			this.consoleLabel4.WordWrap = false;
			// 
			// LogViewer
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.consoleLabel3);
			this.Controls.Add(this.consoleLabel2);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.filter);
			this.Controls.Add(this.dateRange);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.InstrumentSelection);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LogViewer";
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.LogViewer_Deactivate);
			this.Activated += new System.EventHandler(this.LogViewer_Activated);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LogViewer_KeyUp);
			this.Load += new System.EventHandler(this.LogViewer_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateRange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InstrumentSelection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Maps the selected filter entry to the log class stored in the database.
		/// </summary>
		private string ClassName() {
			// Each comparison is against the localized dropdown text, so the class name sent to
			// the database does not depend on the UI language. Text that matches none of them is
			// returned unchanged, and All yields an empty string, which QueryDB reads as no class
			// filter.
			string comboBoxSelect = (string)filter.SelectedItem;
			if( comboBoxSelect == Resources.GetString("LogViewer_UserLogEntries")) comboBoxSelect = "Log";
			else if( comboBoxSelect == Resources.GetString("LogViewer_Errors")) comboBoxSelect = "Alarm";
			else if( comboBoxSelect == Resources.GetString("LogViewer_Diagnostic")) comboBoxSelect = "Diagnostic";
			else if( comboBoxSelect == Resources.GetString("LogViewer_Run")) comboBoxSelect = "Run";
			else if( comboBoxSelect == Resources.GetString("LogViewer_All")) comboBoxSelect = string.Empty;
			return comboBoxSelect;
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal: O'Neil
		/// becomes O''Neil. Null passes through, and AppendFormat writes it as nothing, giving ''.
		/// </summary>
		private static string EscapeSqlValue(string value) {
			if (value == null) return null;
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Reads the three dropdowns, turns them into a WHERE clause and starts the query without
		/// waiting for it; UpdateDataSet fills the grid later. Each call replaces m_latestQuery, so
		/// after quick selection changes only the last query's result is shown.
		/// </summary>
		private void QueryDB()
        {
            // Returns at once while LogViewer_Load is populating the dropdowns.
            if (_bSuspendUpdates) return;
            string logtype;

            logtype = ClassName();
            bool useClass = true;
            if (logtype == string.Empty) useClass = false;

            // Collects the SOURCE values to match; when useSource stays false, no source condition
            // is written.
            ArrayList al = new ArrayList(3);

            //is this current system
            bool useSource = false;
            string thisSystem = Globals.systemStyle.Name;
            string sourceComboBoxSelect = (string)InstrumentSelection.SelectedItem;
            // Picking this system by its own name is treated the same as picking the
            // current-system entry; the comparison is case-sensitive.
            if (String.Compare(sourceComboBoxSelect, thisSystem, false) == 0) sourceComboBoxSelect = Resources.GetString("LogViewer_CurrentSystem");
            if (sourceComboBoxSelect == Resources.GetString("LogViewer_CurrentSystem"))
            {
                // The current system covers every named remote instrument plus the system itself,
                // so its query uses SOURCE IN with all those names.
                foreach (IInstrumentBase iInstrumentBase in iInstrumentBases) {
                    if (iInstrumentBase.Name.Length != 0)
                        al.Add(iInstrumentBase.Name);
                }
               // if WPC is installed as a pump, add it
                using (RegistryKey instrumentName = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Velrevel\Inlets\InletKernel\Instruments"))
                {
                    // The registry key may be absent; then only the remote instruments and the
                    // system name are used.
                    if (instrumentName != null)
                    {
                        string pump = instrumentName.GetValue("PUMP") as string;
                        if (pump == "TalrelorGIPump")
                        {
                            al.Add("WPC#1234");
                        }
                    }
                }
                // Added last and without a condition, so the list is never empty at this point.
                al.Add(thisSystem);
                if (al.Count > 0) useSource=true;
            }
            else if (sourceComboBoxSelect == Resources.GetString("LogViewer_All"))
            {
                // All sources: no SOURCE condition is written.
                useSource = false;
            }
            else
            {
                string instrument = (string)InstrumentSelection.SelectedItem;
                // LogViewer_Load shows the stored source WPC#1234 under the label WPC, so the
                // selection is mapped back here before it goes into the SQL.
                if (instrument == "WPC") 
                    al.Add("WPC#1234");
                else
                    al.Add(instrument);
                useSource = true;
            }

            try {
                bool useDate = true;
                // dt1 is the start and dt2 the end of the range; both begin as midnight today. For
                // Past week at 14:30, dt1 becomes midnight seven days earlier and dt2 becomes
                // 23:59:59 today, so the range spans eight calendar days including today.
                DateTime dt = DateTime.Now;
                DateTime dt1 = dt.Date;
                DateTime dt2 = dt1.Date;
                string comboBoxSelect = (string)dateRange.SelectedItem;
                if( comboBoxSelect == Resources.GetString("LogViewer_Today")) {
                }
                else if( comboBoxSelect == Resources.GetString("LogViewer_SinceYesterday")) {
                    TimeSpan days = new TimeSpan(1, 00, 00, 00);
                    dt1 = dt2 - days;
                }
                else if( comboBoxSelect == Resources.GetString("LogViewer_PastWeek")) {
                    TimeSpan days = new TimeSpan(7, 00, 00, 00);
                    dt1 = dt2 - days;
                }
                else if (comboBoxSelect == Resources.GetString("LogViewer_PastMonth")) {
                    // Month and year are fixed spans of 31 and 366 days, not calendar months or
                    // years.
                    TimeSpan days = new TimeSpan(31, 00, 00, 00);
                    dt1 = dt2 - days;
                }
                else if (comboBoxSelect == Resources.GetString("LogViewer_PastYear")) {
                    TimeSpan days = new TimeSpan(366, 00, 00, 00);
                    dt1 = dt2 - days;
                }
                else
                {
                    // All, or any text that matches none of the entries, drops the date condition.
                    useDate = false;
                }
                // Moves dt2 to the last second of today; it is used only when useDate is true.
                TimeSpan day = new TimeSpan(23, 59, 59);
                dt2 = dt2 + day;
                StringBuilder builder = new StringBuilder();
			

                string fieldType;
                // With a class filter, the CLASS column is left out of the SELECT. The row layout
                // therefore differs by one column between the two cases, and that matters for the
                // index-based access in UpdateDataSet.
                if (useClass)
                {
                    fieldType = "DATETIMETZ,SUBCLASS,SOURCE,DATA";
                    builder.AppendFormat("class = '{0}'", EscapeSqlValue(logtype));
                }
                else
                {
                    fieldType = "DATETIMETZ,CLASS,SUBCLASS,SOURCE,DATA";
                }

                    if (useSource && al.Count>0)
                    {
                        if (builder.Length != 0) builder.Append(" AND ");
                        // One source gives SOURCE = 'x'. Several give SOURCE IN ('a','b','c'),
                        // with a comma after every name except the last.
                        if (al.Count == 1) builder.AppendFormat("SOURCE = '{0}'", EscapeSqlValue((string)al[0]));
                        else
                        {
                            builder.Append("SOURCE IN (");
                            for (int i = 0; i < al.Count; i++)
                            {
                                builder.AppendFormat("'{0}'", EscapeSqlValue((string)al[i]));
                                if (i < al.Count - 1)
                                {
                                    builder.Append(",");
                                }
                            }
                            builder.Append(")");
                        }
                    }
                if (useDate) {
                    if( builder.Length != 0) builder.Append(" AND ");
                    // The date literals come from LogWriter.DateTimeFormatted, so their format
                    // matches the writer's database; they are inserted unquoted.
                    builder.AppendFormat( "DATETIMETZ BETWEEN {0} AND {1}", m_logWriter.DateTimeFormatted(dt1), m_logWriter.DateTimeFormatted(dt2));
                }
		

                // With no conditions at all, the statement has no WHERE clause.
                string whereClause = "";
                if( builder.Length != 0 ) whereClause = string.Format( "WHERE {0}", builder.ToString());


                // Example: Errors, a single source A and Today give SELECT
                // DATETIMETZ,SUBCLASS,SOURCE,DATA FROM the log table WHERE class = 'Alarm' AND
                // SOURCE = 'A' AND DATETIMETZ BETWEEN start AND end ORDER BY DATETIMETZ DESC, with
                // the newest rows first.
                string command = string.Format( "SELECT {0} FROM {1} {2} ORDER BY DATETIMETZ DESC", fieldType, m_logWriter.TableName, whereClause);
                FillDataSetAsync(command);
            }
            catch( Exception ex ) {
                TraceLog.WriteException(ex);
            }
        }


        /// <summary>
        /// For detecting and handling interruptions to the remoting connection, we need to 
        /// do the Database access in a separate thread, so that it can be timed out individually.
        /// The Main thread waits for the data to arrive and then updates the display.
        /// </summary>
        /// <param name="command">SQL command</param>
        private void FillDataSetAsync(string command)
        {
            // Recorded before the call starts, so a result from any earlier, slower query is
            // discarded when it arrives.
            m_latestQuery = command;
            // BeginInvoke on the delegate runs FillDataSet on a thread-pool thread; FillDataSetEnd
            // is called when it finishes.
            new FillDataSetHandler(FillDataSet).BeginInvoke(command, new AsyncCallback(FillDataSetEnd), null);
        }

        /// <summary>
        /// Completes the asynchronous delegate call with EndInvoke; FillDataSet catches and logs
        /// its own exceptions.
        /// </summary>
        private void FillDataSetEnd(IAsyncResult iar)
        {
            AsyncResult asyncResult = iar as AsyncResult;
            if (asyncResult != null)
            {
                FillDataSetHandler d = asyncResult.AsyncDelegate as FillDataSetHandler;
                if (d != null)
                {
                    d.EndInvoke(iar);
                }
            }
        }

        private delegate void FillDataSetHandler(string command);
        private delegate void UpdateDataSetHandler(DataSet ds);

        /// <summary>
        /// Runs on the pool thread. The lock covers both the context reset and the fill, so
        /// overlapping queries cannot interleave their use of the shared writer.
        /// </summary>
        private void FillDataSet(string command)
        {
            try
            {
                DataSet ds = new DataSet();    // fails if not runnings
                // The log writer is shared, so only one query uses it at a time.
                lock (m_logWriter)
                {
                    m_logWriter.SetContext(Globals.Remote.RemoteSystem.GetContext());

                    IDbDataAdapter dataAdapter = m_logWriter.GetNewAdapter(command);
                    dataAdapter.Fill(ds);
                }
                // Tags the result with its command, so UpdateDataSet can tell whether a newer
                // query has been issued since.
                ds.ExtendedProperties["Query"] = command;

                // Grid updates must run on the thread that owns the form. From the pool thread the
                // update is posted with BeginInvoke, and this thread does not wait for it.
                if (this.InvokeRequired)
                {
                    BeginInvoke(new UpdateDataSetHandler(UpdateDataSet), ds);
                }
                else
                {
                    UpdateDataSet(ds);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Adds HELP and HELPID columns to the fetched table, rewrites class
        /// and subclass codes as display text, binds the table to dataGrid1, and rebuilds the
        /// column styles and widths for the current class filter.
        /// </summary>
        private void UpdateDataSet(DataSet ds)
        {
			// Results of a query that a later one has replaced are not shown.
			if (!object.Equals(ds.ExtendedProperties["Query"], m_latestQuery)) return;
			try {
				// Used only to choose headers and widths, and to decide whether a help column
				// counts when the width is shared.
				string logtype = ClassName();

				// The grid stays disabled while it is rebound and is enabled again once the new
				// currency manager is hooked up.
				dataGrid1.Enabled = false;

                // Detaches from the previous table's currency manager, so a replaced table no
                // longer refreshes the detail pane.
                if (m_lastCurrencyManager != null)
                {
                    try
                    {
                        m_lastCurrencyManager.ItemChanged -= new ItemChangedEventHandler(grid_ItemChanged);
                    }
                    catch (Exception ex) {
                        TraceLog.WriteException(ex);
                    }
                }

				// Both columns start as empty strings. HELP may later hold link text and HELPID a
				// help page name split off the message.
				DataColumn myDataColumn = new DataColumn("HELP", typeof(System.String));
				myDataColumn.Caption="";
				myDataColumn.DefaultValue="";
				ds.Tables[0].Columns.Add(myDataColumn);

				myDataColumn = new DataColumn("HELPID", typeof(System.String));
				myDataColumn.Caption="";
				myDataColumn.DefaultValue="";
				ds.Tables[0].Columns.Add(myDataColumn);
			
				// The indexes below follow the class-filtered layout DATETIMETZ, SUBCLASS, SOURCE,
				// DATA, HELP, HELPID, in which index 1 is SUBCLASS, 3 is DATA, 4 is HELP and 5 is
				// HELPID.
				foreach (DataRow datarow in ds.Tables[0].Rows) {
					string setval="";
					string str="";
					string temp="";

					// Known codes in column 1 are replaced by localized display text; any other
					// value is written back unchanged.
					setval =datarow[1].ToString();
					str=setval;
					if( setval == "Log") str= Resources.GetString("LogViewer_displayUserLogEntries");
					else if( setval == "Errors") str= Resources.GetString("LogViewer_displayAlarm");
					else if( setval == "Diagnostic") str= Resources.GetString("LogViewer_displayDiagnostic");
					else if( setval == "Run") str= Resources.GetString("LogViewer_displayRun");
					else if( setval == "Information") str= Resources.GetString("LogViewer_displayInformation");
					else if( setval == "Warning") str= Resources.GetString("LogViewer_displayWarning");
					else if( setval == "Error") {
						str=Resources.GetString("LogViewer_displayError");
						temp=datarow[3].ToString();
						// A message and its help page are stored in one value, separated by two
						// tabs. For Leak\t\tAlarm_Help_12 the index is 4, so HELPID becomes
						// Alarm_Help_12, HELP becomes Help and the message becomes Leak.
						int index = temp.IndexOf("\t\t");
						if( index>0) {
							datarow[5]=temp.Substring(index+2, temp.Length-index-2);
							datarow[4]="Help";
							datarow[3]=temp.Substring(0, index);
						}
						else if( index==0)
						{
							// A value that starts with the separator keeps no message text.
							datarow[4]="";
							datarow[3]=temp.Substring(0, index);
						}
						else {
							// With no separator, the message stays whole and no help link is
							// shown.
							datarow[4]="";
						}
					}
					else if( setval == "Alarm") {
						str=Resources.GetString("LogViewer_displayAlarm");
						temp=datarow[4].ToString();
						// If the marker appears after the start, the cell is cut to the text that
						// ends two characters before it. This drops the marker and the two
						// characters in front of it.
						int index = temp.IndexOf("Alarm_Help_");
						if (index>0)
						{
							datarow[4] = temp.Substring(0, index-2);
						}
					}
					datarow[1]=str;
					
					// Column 2 gets the same treatment for severity codes; other values are left
					// as they are.
					setval =datarow[2].ToString();
					str=setval;
					if( setval == "Information") str= Resources.GetString("LogViewer_displayInformation");
					else if( setval == "Warning") str= Resources.GetString("LogViewer_displayWarning");
					else if( setval == "Error") str= Resources.GetString("LogViewer_displayError");
					datarow[2]=str;
				}


                     // The link column is bound to HELP and shown right-aligned, 20 pixels wide. A
                     // click opens help for the current row, and hovering switches the cursor.
                     DataGridLinkColumn lc = new DataGridLinkColumn(dataGrid1);
                    lc.LinkColumnClicked += new DataGridLinkColumn.LinkColumnClickedEventHandler(lc_LinkColumnClicked);
                    lc.MappingName = "HELP";
                    lc.Width = 20;
                    lc.Alignment = HorizontalAlignment.Right;
                    lc.LinkColumnMouseHover += new MouseEventHandler(lc_ColumnMouseHover);

				// The table is assigned before the currency manager is read, so BindingContext
				// returns the manager for this table.
				dataGrid1.DataSource = ds.Tables[0];

                try
                {
                    // Changes to the bound list then re-run dataGrid1_CurrentCellChanged through
                    // grid_ItemChanged, which keeps the detail pane in step with the rows.
                    m_lastCurrencyManager = (CurrencyManager)dataGrid1.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
                    m_lastCurrencyManager.ItemChanged += new ItemChangedEventHandler(grid_ItemChanged);

                }
                catch (Exception ex) {                    
                    TraceLog.WriteException(ex);
                }
				
				
				dataGrid1.Enabled = true;

				// A new style keyed by the table name replaces the old one each time, so columns
				// not listed here are not shown.
				DataGridTableStyle myGridTableStyle5 = new DataGridTableStyle();
				myGridTableStyle5.MappingName = ds.Tables[0].TableName;
				myGridTableStyle5.AlternatingBackColor=dataGrid1.AlternatingBackColor;
				myGridTableStyle5.BackColor=dataGrid1.BackColor;
				myGridTableStyle5.ForeColor=dataGrid1.ForeColor;
				myGridTableStyle5.GridLineColor=dataGrid1.GridLineColor;
				myGridTableStyle5.GridLineStyle=dataGrid1.GridLineStyle;
				myGridTableStyle5.HeaderBackColor=dataGrid1.HeaderBackColor;
				myGridTableStyle5.HeaderFont=dataGrid1.HeaderFont;
				myGridTableStyle5.HeaderForeColor=dataGrid1.HeaderForeColor;
				myGridTableStyle5.LinkColor=dataGrid1.LinkColor;
				myGridTableStyle5.SelectionBackColor=dataGrid1.SelectionBackColor;
				myGridTableStyle5.SelectionForeColor=dataGrid1.SelectionForeColor;
			
				DataGridTextBoxColumn DATETIMETZ = new DataGridTextBoxColumn();
				DataGridTextBoxColumn CLASS = new DataGridTextBoxColumn();
				DataGridTextBoxColumn SUBCLASS = new DataGridTextBoxColumn();
				DataGridTextBoxColumn SOURCE = new DataGridTextBoxColumn();
				// DataGridTextBoxColumn HELP is now replaced with a new DataGridLinkColumn.
				DataGridTextBoxColumn DATA = new DataGridTextBoxColumn();
				DataGridTextBoxColumn HELPID = new DataGridTextBoxColumn();

				DATETIMETZ.MappingName = "DATETIMETZ";
				CLASS.MappingName = "CLASS";
				SUBCLASS.MappingName = "SUBCLASS";
				SOURCE.MappingName = "SOURCE";
				DATA.MappingName = "DATA";
				// HELPID is read by the link click handler but kept hidden with width 0.
				HELPID.MappingName = "HELPID"; HELPID.Width=0;
				

				myGridTableStyle5.GridColumnStyles.Add(DATETIMETZ);
				myGridTableStyle5.GridColumnStyles.Add(CLASS);
				myGridTableStyle5.GridColumnStyles.Add(SUBCLASS);
				myGridTableStyle5.GridColumnStyles.Add(SOURCE);
				// The link column goes at position 4, right after SOURCE; lc_ColumnMouseHover
				// tests for that column number.
				myGridTableStyle5.GridColumnStyles.Add(lc);
				myGridTableStyle5.GridColumnStyles.Add(DATA);
				myGridTableStyle5.GridColumnStyles.Add(HELPID);

				dataGrid1.TableStyles.Clear();
				dataGrid1.TableStyles.Add(myGridTableStyle5);
			
				// The width left for the columns is the grid width less the row header and 2
				// pixels, less 16 more when the visible row count differs from the table's row
				// count. A 640-pixel grid with a 40-pixel row header and more rows than fit gives
				// 582.
				int iFullWidth = dataGrid1.Width ;
				int iColumnWidthRemaining = iFullWidth - dataGrid1.RowHeaderWidth - 2;
				if( dataGrid1.VisibleRowCount != ds.Tables[0].Rows.Count ) {
					iColumnWidthRemaining -= 16;
				}
				// Seven styles less three leave 4 columns to share the width, or 5 when the filter
				// is Log or Alarm. With 582 pixels that is 145 or 116 each, never below 75. Each
				// case below then sets its own width and overwrites this value.
				int col = dataGrid1.TableStyles[0].GridColumnStyles.Count - 3;  // DATA, HELPID don't count
				bool bHelp = (logtype == "Log" || logtype =="Alarm");
				if( bHelp ) col++;

				int preferredWidth = 0;
				if( col > 0 ) preferredWidth = iColumnWidthRemaining / col;
				if( preferredWidth < 75) preferredWidth = 75;

				// Columns take their widths from the remaining space in table-style order, so the
				// last wide column (SOURCE for Run, DATA for Log and Alarm) gets whatever is left.
				foreach( DataGridColumnStyle col1 in dataGrid1.TableStyles[0].GridColumnStyles ) {
					DataGridTextBoxColumn col2 = (DataGridTextBoxColumn) col1;
					switch( col2.MappingName ) {
						case "DATETIMETZ":
							col2.HeaderText=Resources.GetString("LogViewer_DateTimeHeader");
							col2.Format=AcquityResources.DateTimeFormat.ShortDatePattern + " " + AcquityResources.DateTimeFormat.ShortTimePattern;
							col2.FormatInfo=System.Globalization.DateTimeFormatInfo.CurrentInfo;
							preferredWidth = 125; // plenty -- Date 10 + Time (7-10) + extra
							GetRemainingWidth( ref iColumnWidthRemaining, ref preferredWidth, true);
							col1.Width = preferredWidth;
							break;
						case "CLASS":
							switch( logtype ) {
								case "Log":
								case "Alarm":
								case "Diagnostic":
								// With one of these classes selected, the query returns no CLASS
								// column, and its style is given width 0.
								case "Run":
									col1.Width = 0;
									break;
								default:
									col2.NullText="";
									col2.HeaderText=Resources.GetString("LogViewer_ContentHeader");
									preferredWidth = 125; // width of instrument serial number
									GetRemainingWidth( ref iColumnWidthRemaining, ref preferredWidth, true);
									col1.Width = preferredWidth;
									break;
							}
							break;
						case "SUBCLASS":
							col2.NullText="";
							switch( logtype ) {
								case "Log":
									col2.HeaderText=Resources.GetString("LogViewer_OperatorHeader");
									preferredWidth = 75;
									break;
								case "Alarm":
									col2.HeaderText=Resources.GetString("LogViewer_SeverityHeader");
									preferredWidth = 75;
									break;
								case "Diagnostic":
									col2.HeaderText=Resources.GetString("LogViewer_DiagnosticHeader");
									preferredWidth = 125;
									break;
								case "Run":
									col2.HeaderText=Resources.GetString("LogViewer_RunHeader");
									preferredWidth = 125;
									break;
								default:
									col2.HeaderText=Resources.GetString("LogViewer_Description");
									preferredWidth = 125;
									break;
							}
							GetRemainingWidth( ref iColumnWidthRemaining, ref preferredWidth, true);
							col1.Width = preferredWidth;
							break;
						case "SOURCE":
							switch( logtype ) {
								case "Run":
									col2.HeaderText=Resources.GetString("LogViewer_MessageHeader");
									// Run messages sit in SOURCE, which gets all the remaining
									// width less 2; the 2 is added back after the gap has been
									// subtracted.
									preferredWidth = iColumnWidthRemaining - 2;
									GetRemainingWidth( ref iColumnWidthRemaining, ref preferredWidth, true);
									col1.Width = preferredWidth + 2;
									break;
								default:
									col2.NullText="";
									col2.HeaderText=Resources.GetString("LogViewer_InstrumentHeader");
									preferredWidth = 100;
									GetRemainingWidth( ref iColumnWidthRemaining, ref preferredWidth, true);
									col1.Width = preferredWidth;
									break;
							}
							break;
						case "DATA":
							switch( logtype ) {
								case "Log":
									col2.HeaderText=Resources.GetString("LogViewer_CommentHeader");
									// The message column fills the rest. With 200 pixels left,
									// preferredWidth starts at 198, GetRemainingWidth keeps 198,
									// and the column gets 200.
									preferredWidth = iColumnWidthRemaining - 2;
									GetRemainingWidth( ref iColumnWidthRemaining, ref preferredWidth, true);
									col1.Width = preferredWidth + 2;
									break;
								case "Alarm":
									col2.HeaderText=Resources.GetString("LogViewer_MessageHeader");
									preferredWidth = iColumnWidthRemaining - 2;
									GetRemainingWidth( ref iColumnWidthRemaining, ref preferredWidth, true);
									col1.Width = preferredWidth + 2;
									break;
								default:
									// Diagnostic, Run and the unfiltered view hide DATA; its text
									// still shows in the detail pane when a row is selected.
									col1.Width = 0;
									break;
							}
							break;
						case "HELP":
							switch( logtype ) {
								case "Alarm":
									col2.HeaderText="";
									preferredWidth = 20;
									// No 75-pixel minimum here, so the link column can stay at 20
									// pixels.
									GetRemainingWidth( ref iColumnWidthRemaining, ref preferredWidth, false);
									col1.Width = preferredWidth;
									break;
								default:
									col1.Width = 0;
									break;
							}
							break;
						case "HELPID":
							col1.Width = 0;
							break;
					}
				}				
			
				// Refreshes the detail pane for whichever row is current in the new table.
				dataGrid1_CurrentCellChanged(dataGrid1, EventArgs.Empty);
	                    
			} catch( Exception ex ) {			// failing would create dialog box - too messy, so ignore
				TraceLog.WriteException(ex);
			}
		}
		/// <summary>
		/// Caps a column's width at what remains less a 2-pixel gap, optionally raises it to at
		/// least 75, and subtracts the width plus the gap from the remainder. With 100 left and 125
		/// wanted, the width becomes 98, then 75, and 23 remains. The remainder can go negative
		/// when the minimums exceed it.
		/// </summary>
		void GetRemainingWidth( ref int columnWidthRemaining, ref int preferredWidth, bool setMinWidth) {
			int minGap = 2;
			int minmumColumnWidth = 75;
			if( preferredWidth > columnWidthRemaining - minGap ) preferredWidth = columnWidthRemaining - minGap;
			if( setMinWidth ) {
				if( preferredWidth < minmumColumnWidth ) preferredWidth = minmumColumnWidth;
			}
			columnWidthRemaining = columnWidthRemaining - (preferredWidth + minGap);
		}
	
		/// <summary>
		/// Fills the source dropdown from the sources already in the log and from the remote
		/// instruments, then selects the current system. All of this runs with updates suspended,
		/// so no query starts here.
		/// </summary>
		private void LogViewer_Load(object sender, System.EventArgs e) {
			try {
                m_logWriter.SetContext(Globals.Remote.RemoteSystem.GetContext());
                _bSuspendUpdates = true;
                dateRange.SelectedIndex = 5;
                filter.SelectedIndex = 0;
				// Sources are read as distinct pairs with their class, so sources seen only with
				// class Run can be left out.
				string command = string.Format( "SELECT DISTINCT SOURCE,CLASS FROM {0}", m_logWriter.TableName);
				IDbCommand selectCommand = m_logWriter.GetNewCommand( command);
				// The connection is opened and closed by hand around the reader.
				selectCommand.Connection.Open();
				IDataReader reader = selectCommand.ExecuteReader();
					IDictionary itemDictionary = new System.Collections.Specialized.HybridDictionary( 10, false);
					while( reader.Read() ) {
						object rowValue = reader.GetValue( 0);
						string item = rowValue as string;
						// Null and empty sources are skipped. A source is added the first time it
						// appears with a class other than Run, whether that class is stored in
						// English or localized; later pairs for the same source are ignored.
						if( item != null && item.Length > 0 ) {
							if( !itemDictionary.Contains( item)) {
								string className = reader.GetValue(1) as string;
								if (className == null || (className != null  && className != "Run" && className != Resources.GetString("LogViewer_Run"))) {
									// Listed under the short label; QueryDB maps the label back.
									if (item == "WPC#1234") item="WPC";
									itemDictionary[item] = item;
								}
							}
						}
					}
                selectCommand.Connection.Close();

                ArrayList al = new ArrayList();
                foreach (IInstrumentBase iInstrumentBase in iInstrumentBases) {
                    if (iInstrumentBase.Name.Length != 0)
                        al.Add(iInstrumentBase.Name);
                }

                InstrumentSelection.Items.Clear();
                // Sorted stays on while the instruments and logged sources are added, so they end
                // up in alphabetical order. It is then switched off so the two fixed entries can
                // be inserted at the top.
                InstrumentSelection.Sorted = true;   // added instruments are sorted
                foreach (string name in al) {
                    InstrumentSelection.Items.Add(name);      // add instruments first, don't duplicate
                    // An instrument that also appears in the log is removed from the dictionary,
                    // so it is not listed twice.
                    if (itemDictionary.Contains(name)) {
                        itemDictionary.Remove(name);
                    }
                }
				foreach( string key in itemDictionary.Keys )
					InstrumentSelection.Items.Add( key );

                InstrumentSelection.Sorted = false;
                InstrumentSelection.Items.Insert(0, Resources.GetString("LogViewer_CurrentSystem"));       // current system at top
                InstrumentSelection.Items.Insert(1, Resources.GetString("LogViewer_All"));        // all at 2nd
                // Updates are still suspended, so this selection starts no query.
                InstrumentSelection.SelectedIndex = 0;       // select current
				
                _bSuspendUpdates = false;
			} catch( Exception ex ) {
				// The flag is cleared on failure too; otherwise every later query would be
				// skipped.
				_bSuspendUpdates = false;
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Called when any radio button is checked or unchecked.
		/// Invokes a fetch only on a check.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_CheckedChanged(object sender, System.EventArgs e) {
			RadioButton rb = (RadioButton)sender;
			if( rb.Checked ) QueryDB();
		}

		/// <summary>
		/// called when a different cell is selected in the table
		/// it displays the data in the text box
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGrid1_CurrentCellChanged(object sender, EventArgs e) {
			// Shows the DATA of the current row: plain text in the text box, or XML as a table in
			// resultGrid.
			string dataselected = string.Empty;
			DataTable table = (DataTable)dataGrid1.DataSource;
			if( table != null) {
				int row1 = dataGrid1.CurrentRowIndex;
				if( row1 >= 0 && table.Rows.Count > row1) {
					// The row is looked up through the currency manager's DataView, so the index
					// follows the grid's view order.
					CurrencyManager gridManager = (CurrencyManager)dataGrid1.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
					DataView grid = (DataView)gridManager.List;
					dataselected = "";

					DataRow row = grid[row1].Row;
						
					object rowValue = row["DATA"];
					if( rowValue != null) {
						string text = rowValue as string;
						if( text != null ) dataselected = text;
					}
	
				}
			}
			dataTextBox.Text = dataselected;
			// Text that looks like XML first goes through the optional converter; if the result
			// still starts with '<', it is treated as XML.
			if (dataselected.Length > 0 && dataselected[0] == '<')
			{
				if (Globals.convertXML != null)
				{
					dataselected=Globals.convertXML.XmlToText(dataselected);
				}
			}
			if( dataselected.Length > 0 && dataselected[0] == '<' ) {
				label1.Visible = false;
				dataTextBox.Visible = false;
				resultGrid.Visible = true;
				DataSet ds = new DataSet();
				// The text is read as a document with no resolver, so external references in it
				// are not fetched; ReadXml infers the tables from the content.
				XmlTextReader mrr = new XmlTextReader( dataselected, XmlNodeType.Document, null );
				mrr.XmlResolver = null;
				mrr.ReadOuterXml();
				ds.ReadXml( mrr );
				// A single inferred table is bound directly; several are bound as the whole
				// DataSet, so the grid can navigate between them.
				if( ds.Tables.Count == 1 ) {
					resultGrid.DataSource = ds.Tables[0];
				}
				else {
					resultGrid.DataSource=ds;
				}
			}
			else {
				dataTextBox.Text = dataselected;
				label1.Visible = true;
				dataTextBox.Visible = true;
				resultGrid.Visible = false;
			}
		
		}

		private void LogViewer_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			// F5 reruns the query. KeyPreview is on, so the form also gets the key when a child
			// control has focus, and dataGrid1's KeyUp is wired to this handler as well.
			if( e.KeyCode == Keys.F5 ) QueryDB();
		}

		/// <summary>
		/// called when a selection in one of the dropdowns is changed
		/// it fetches the data for the current selections
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectedIndexChanged(object sender, System.EventArgs e) {
			// called repeatedly -- selecting and then deselecting.
			QueryDB();
		}

		/// <summary>
		/// Requeries on every activation. It then saves the help context that was in use before
		/// this form and installs this form's own.
		/// </summary>
		private void LogViewer_Activated(object sender, System.EventArgs e) {
			QueryDB();
			F1HelpFilter.GetHelpID( ref filename, ref keyword, ref chmfilename );
			F1HelpFilter.SetContextID(this, "HelpID_LogViewer");
		}

		private void LogViewer_Deactivate(object sender, System.EventArgs e) {
			// Hands back the help context saved in LogViewer_Activated.
			F1HelpFilter.SetPreviousHelpID( filename, keyword, chmfilename );
		}
		/// <summary>
		/// Builds the side toolbar: Refresh and Print only, when that system parameter is true, and
		/// otherwise Help and Return Home as well. The toolbar is sized to the form's height and
		/// added to the given form.
		/// </summary>
		public ElveZa.ConsoleToolBar AddToolbar(Form f) {
			ConsoleToolBar toolbar2;
			if(SystemParameters.ToBool("IsTalrelorConsole")) {
				 toolbar2 = new ConsoleToolBar( Size, 
				new ConsoleToolBar.ToolButton[] {
													ConsoleToolBar.ToolButton.Refresh,
													ConsoleToolBar.ToolButton.Print
												}
				);
			}
			else {
				 toolbar2 = new ConsoleToolBar( Size, 
				new ConsoleToolBar.ToolButton[] {
													ConsoleToolBar.ToolButton.Refresh,
													ConsoleToolBar.ToolButton.Print,
													ConsoleToolBar.ToolButton.Help,
													ConsoleToolBar.ToolButton.ReturnHome
												}
				);
			}
		
			toolbar2.Size=new Size( toolbar2.Width, this.Height );
			f.Controls.Add( toolbar2 );

			// Print and Refresh go to this form's handlers, and Return Home goes to the shared
			// Globals handler.
			toolbar2.SetButtonDelegate( ConsoleToolBar.ToolButton.Print, new ConsoleToolBar.ToolButtonDelegate( print_Click ));
			toolbar2.SetButtonDelegate( ConsoleToolBar.ToolButton.Refresh, new ConsoleToolBar.ToolButtonDelegate( refresh_Click ));
			toolbar2.SetButtonDelegate( ConsoleToolBar.ToolButton.ReturnHome, Globals.ReturnHome_Click);
			return toolbar2;
		}

        /// <summary>
        /// Converts the size and style resource strings through ConsoleFontDef and builds the font;
        /// the caller disposes it.
        /// </summary>
        Font CreatePrinterFont(string familyRes, string sizeRes, string styleRes)
        {
            float size = ConsoleFontDef.GetFontSize(sizeRes);
            FontStyle style = ConsoleFontDef.GetFontStyle(styleRes);
            return new Font(familyRes, size, style);
        }

        /// <summary>
        /// Prints a header that names the database and the current filters, then one text line per
        /// row of the grid's table, once the user accepts the print dialog.
        /// </summary>
        void PrintView()
        {
            AcquityPrintDocument document = new AcquityPrintDocument(Resources.GetString("Acquity_Log"));

            string selectionFilter = (string)filter.SelectedItem;
            string instrument = (string)InstrumentSelection.SelectedItem;
            string daterange = (string)dateRange.SelectedItem;
            StringBuilder stb = new StringBuilder("\r\n" );

            stb.AppendFormat(Resources.GetString("LogViewer_Database"), Globals.Database); 
            if( String.Compare( selectionFilter, "All", true) == 0) {        // use global resources here, not version supplied!
                stb.Append(Resources.GetString("LogViewer_AllLogEntries"));
            }
            else {
                stb.AppendFormat( Resources.GetString("LogViewer_ClassEntries"), selectionFilter );
            }
            // The instrument and date lines are left out when the selection reads All, compared
            // without regard to case.
            if( String.Compare( instrument, "All", true) != 0) {
                stb.AppendFormat( Resources.GetString("LogViewer_ForInstrument"), instrument );
            }
            if( String.Compare( daterange, "All", true) != 0) {
                stb.AppendFormat( Resources.GetString("LogViewer_EnteredDate"), daterange );
            }
            string header = stb.ToString();
            Font smallFont;
            smallFont = this.CreatePrinterFont(Resources.GetString("FontFamily"), Resources.GetString("LogViewer_DescFontSize"), Resources.GetString("FontStyle"));
            document.AddText(header, smallFont);

            //Prepare processing of data.
            Font line_font, line3_font, large_font;
            //font used to print message
            line_font = this.CreatePrinterFont(Resources.GetString("FontFamily"), Resources.GetString("FontSize"), Resources.GetString("LogViewer_RowFontStyle"));
            //bold font used in printing header and water mark
            large_font = this.CreatePrinterFont(Resources.GetString("FontFamily"), Resources.GetString("FontSize"), Resources.GetString("FontStyle"));
            //font used to print message if its data is in xml
            line3_font = this.CreatePrinterFont(Resources.GetString("LogViewer_XmlFontFamily"), Resources.GetString("LogViewer_XmlFontSize"), Resources.GetString("FontStyle"));

            DataTable data = dataGrid1.DataSource as DataTable;
            if( data != null ) {
                foreach( DataRow row in data.Rows ) {
                    // The builder is reused for each row after the header text has been taken from
                    // it.
                    stb.Length = 0;
                    int itemLength = row.ItemArray.Length;
                    // Every column except the last is printed, each followed by four spaces;
                    // values that look like XML go through the converter first.
                    for( int i = 0; i < itemLength - 1; i++ ) {
                        object item1 = row.ItemArray[i];
                        string item2 = item1 as string;
                        // i know that last item is id. so no need to print it in PDF file.
                        if( item2 != null && item2.Length > 0 && item2[0] == '<' ) {
                            if (Globals.convertXML != null)
                            {
                                item2 = Globals.convertXML.XmlToText(item2);
                            }
					
                            stb.AppendFormat( "{0}    ", item2);
                        }
                        else {
                            stb.AppendFormat( "{0}    ", item1.ToString() );
                        }
                    }

                    stb.Append( "\n" );
                    string line = stb.ToString();
                    document.AddText( line, line_font);

                    // A blank line separates the records.
                    document.AddText("\r\n");
                }
            }

            //This code is used to open the print dialog.
            PrintDialog pdialog = new PrintDialog();
            pdialog.Document = document;
            DialogResult result = pdialog.ShowDialog();

            if (result == DialogResult.OK) {
                document.PrinterSettings = pdialog.PrinterSettings;
                document.Print();
            } 

            // These fonts belong to this method and are released once printing is done or
            // cancelled.
            line_font.Dispose();
            smallFont.Dispose();
            large_font.Dispose();

            return;
        }

		/// <summary>
		/// Opens the new-entry dialog modally.
		/// </summary>
		private void addLog_Click(object sender, System.EventArgs e) {
			AddLogEntry addlog = new AddLogEntry();
			addlog.ShowDialog();
		}

		private void print_Click(object sender, System.EventArgs e) {
            PrintView();
        }

		/// <summary>
		/// Writes the last thirty days of log entries, newest first, to a text file in the
		/// instruments directory. The thirty days count back from now, not from midnight. The query
		/// runs synchronously on the calling thread, and any existing file is replaced.
		/// </summary>
		public void ServiceExport() {
			string pathName = ElveZa.AcquitySettings.InstrumentsDirectory + @"\LogDatabase\RecentLogDatabase.txt";
			DateTime dt = DateTime.Now;
			DateTime dt1 =  dt - new TimeSpan(30, 0, 0, 0);
			string command = "SELECT DATETIMETZ,SUBCLASS,SOURCE,DATA FROM " + m_logWriter.TableName +
				string.Format( " WHERE DATETIMETZ BETWEEN {0} AND {1}", m_logWriter.DateTimeFormatted(dt1), m_logWriter.DateTimeFormatted(dt)) +
				" ORDER BY DATETIMETZ DESC";
            m_logWriter.SetContext(Globals.Remote.RemoteSystem.GetContext());
            DataSet ds = new DataSet();
			IDbDataAdapter dataAdapter = m_logWriter.GetNewAdapter(command);
			dataAdapter.Fill(ds);
			FileInfo fi = new FileInfo(pathName);
			if( fi.Exists ) File.Delete( pathName );
			// Each line holds a running number and four fields, all quoted and separated by a
			// comma and a space: "00001", "date time", "subclass", "source", "data".
			using( StreamWriter writer = File.CreateText(pathName) ) {
					// # Date and time, subclass,source(instrument), data

					DataTable dataTable= ds.Tables[0];
					for( int i = 0; i < dataTable.Rows.Count; i++ ) {
						// create string to print - for convenience and file size
						DataRow row = dataTable.Rows[i];
						string[] data = new string[4];
						{
							int index = 0;
							object datetime = row["DATETIMETZ"];
							// DATETIMETZ is cast to DateTime and formatted with the short date and
							// time patterns. The other fields are taken as strings, and any null
							// becomes empty.
							if( datetime != null ) data[index++] = ((DateTime)datetime).ToString( AcquityResources.DateTimeFormat.ShortDatePattern + " " + AcquityResources.DateTimeFormat.ShortTimePattern);
							else data[index++] = null;
							data[index++] = row["SUBCLASS"] as string;
							data[index++] = row["SOURCE"] as string;
							data[index++] = row["DATA"] as string;
							for( index = 0; index < data.Length; index++ ) if( data[index] == null ) data[index] = string.Empty;
						}
						{
							int index = 0;
							// d5 pads the one-based row number to five digits, so row 1 is written
							// as 00001.
							writer.Write( "\"" + (i+1).ToString("d5") + "\", \"" + data[index++] + "\"" );
							for( ; index < data.Length; index++ ) writer.Write( ", \"" + data[index] + "\""  );
						}
						writer.Write( System.Environment.NewLine );
					}
				}
		}
		private void refresh_Click(object sender, System.EventArgs e) {
			QueryDB();
		}

        /// <summary>
        /// Currency manager of the table currently bound to dataGrid1, kept so UpdateDataSet can
        /// unhook grid_ItemChanged before it binds the next table.
        /// </summary>
        private CurrencyManager m_lastCurrencyManager = null;

        /// <summary>
        /// Handles a click on the help link. Reads SOURCE and HELPID of the current row and finds
        /// that instrument's help file through its remote interface. Then shows context help for
        /// the alarm page, or blank help when no file or page is found.
        /// </summary>
        private void lc_LinkColumnClicked(string hyperlink)
        {
            try
            {
                string instrumentname = string.Empty;
                string messageid = null;
                DataTable table = (DataTable)dataGrid1.DataSource;
                if (table != null)
                {
                    int row1 = dataGrid1.CurrentRowIndex;
                    if (row1 >= 0 && table.Rows.Count > row1)
                    {
                        CurrencyManager gridManager = (CurrencyManager)dataGrid1.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
                        DataView grid = (DataView)gridManager.List;
                        instrumentname = "";
                        DataRow row = grid[row1].Row;
                        object rowValue = row["SOURCE"];
                        if (rowValue != null)
                        {
                            string text = rowValue as string;
                            if (text != null) instrumentname = text;
                        }
                        rowValue = row["HELPID"];
                        if (rowValue != null)
                        {
                            string text = rowValue as string;
                            if (text != null) messageid = text;
                        }
                    }
                }
                string chmFile = "";
                string subFile = "";
                string strPageName = "";
                IdentityInfo identity = null;
                int iAlarmHelpPage = -1;
                if (instrumentname != "")
                {
                    IInstrumentBase instr = Globals.Remote.GetRemoteInterface(instrumentname);
                    if (instr != null)
                    {
                        Type t = instr.GetType();
                        if (t != null)
                        {
                            // A type name ending in AMT is shortened before the interface lookup:
                            // PumpAMT leads to a case-insensitive search for IPump. That
                            // interface's assembly supplies the help file names.
                            string shortTypeName = t.Name.EndsWith("AMT") ? t.Name.Substring(0, t.Name.Length - 3) : t.Name;
                            Type t1 = t.GetInterface("I" + shortTypeName, true);
                            if (t1 != null)
                            {
                                identity = new IdentityInfo(t1.Assembly);
                                if (identity != null && identity.IsValid)
                                {
                                    chmFile = identity.HelpFile + ".chm";
                                    if (messageid != null)
                                    {
                                        string strAlarmHelpPage = messageid.Replace("Alarm_Help_", "");     // Alarm_Help_2625  : Alarm_Help_ has the number for davinci "Alarm_Help_20002", for others just the 4 digits
                                        int iValue;
                                        // An id that does not parse leaves the page at -1 and uses
                                        // the main help file's alarm page. Alarm_Help_2625 gives
                                        // 2625, below 3000, so its page is in the sub file;
                                        // Alarm_Help_20002 gives 20002 and uses the main file.
                                        bool bConvertedOK = Int32.TryParse(strAlarmHelpPage, out iValue);
                                        if (bConvertedOK) iAlarmHelpPage = System.Convert.ToInt32(strAlarmHelpPage);
                                        if (iAlarmHelpPage >= 0 && iAlarmHelpPage < 3000)
                                        {
                                            subFile = identity.HelpSubFile + ".chm::";
                                            strPageName = identity.HelpSubFileAlarmPage + "/" + messageid + ".htm";
                                        }
                                        else
                                            strPageName = identity.HelpFileAlarmPage + "/" + messageid + ".htm";
                                    }
                                }
                            }
                        }
                    }
                }
                // For this help file name, F1HelpFilter gets the identity and page number instead
                // of a file and page.
                if (chmFile.Equals("instrumenthelpTOC.chm"))
                {
                    F1HelpFilter.SetDriverAlarmHelp(identity, iAlarmHelpPage);
                }
                else
                {
                    // A missing file or page clears the help target before help is shown.
                    if (chmFile == "" || strPageName == "")
                        F1HelpFilter.SetHelpID(this, "", "", "");
                    else
                        F1HelpFilter.SetHelpID(this, subFile, strPageName, chmFile);
                }
                F1HelpFilter.ShowContextHelp();
            }
            catch (Exception ex) {
                TraceLog.WriteException(ex);
            }

        }

        /// <summary>
        /// Shows a hand cursor while the mouse is over a link cell whose HELP text is not empty,
        /// and the default cursor everywhere else.
        /// </summary>
        public void lc_ColumnMouseHover(object sender, MouseEventArgs e)
        {
            try
            {
                DataGrid.HitTestInfo hitInfo = dataGrid1.HitTest(e.X, e.Y);

                // Column 4 is the link column, the fifth style added in UpdateDataSet.
                if (hitInfo.Type == DataGrid.HitTestType.Cell && hitInfo.Column == 4)
                {
                    DataTable table = (DataTable)dataGrid1.DataSource;
                    if (table != null)
                    {
                        int row1 = dataGrid1.CurrentRowIndex;
                        if (row1 >= 0 && table.Rows.Count > row1)
                        {
                            CurrencyManager gridManager = (CurrencyManager)dataGrid1.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
                            // The hovered row's HELP value is read through the current item's
                            // DataView, indexed by the hit-tested row rather than the current row.
                            string strHelp = ((DataRowView)gridManager.Current).DataView[hitInfo.Row].Row["HELP"].ToString();
                            if (strHelp != "")
                            {
                                this.Cursor = Cursors.Hand;
                                return;
                            }
                        }
                    }
                }
                this.Cursor = Cursors.Default;
            }
            catch(Exception ex){
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Raised by the bound currency manager when its list changes, so the detail pane is
        /// refreshed to match.
        /// </summary>
        void grid_ItemChanged(object sender, ItemChangedEventArgs e)
        {
            dataGrid1_CurrentCellChanged(dataGrid1, EventArgs.Empty);
        }
	}
}
