/*
 * Shows entries from a log table in a borderless form, filtered by class, source instrument and
 * date range. The selected row's DATA is shown below the grid, as text or, when it is XML, as a
 * nested grid. On load the instrument dropdown is filled from the distinct sources in the log plus
 * the remote system's instruments. A dropdown change, F5, activation or Refresh runs QueryDB,
 * which builds a SELECT and passes it to FillDataSetAsync; the fill runs on a thread-pool thread
 * under a lock on the shared LogWriter, and UpdateDataSet is then posted back to the UI thread,
 * where results are dropped unless they match m_latestQuery. The form can also print the rows,
 * export 30 days of entries to a text file, and open context help from an alarm's help link.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Data;
using System.Globalization;
using System.Text;
using Crownwood.DotNetMagic.Menus;

namespace ElveZa
{
	/// <summary>
	/// The form's layout comes from InitializeComponent plus the constructor; its rows come from
	/// the log table read through m_logWriter.
	/// </summary>
	public class LogViewer : System.Windows.Forms.Form
	{
		/// <summary>
		/// The bottom toolbar created by AddToolbar and added to this form's controls.
		/// </summary>
		public ConsoleToolBar toolbar = null;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private ElveZa.ConsoleDropdown dateRange;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private ElveZa.ConsoleLabel label1;
		private ElveZa.ConsoleTextBox dataTextBox;
		/// <summary>
		/// Reads the log table. FillDataSet locks on this object while it sets the context and
		/// fills, because fills run on thread-pool threads; LogViewer_Load and ServiceExport call
		/// it directly.
		/// </summary>
		private LogWriter m_logWriter;
		private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
		private ElveZa.ConsoleDropdown filter;
		private System.Windows.Forms.DataGrid resultGrid;
		private ElveZa.ConsoleDropdown InstrumentSelection;
		private ElveZa.ConsoleLabel consoleLabel1;
		private ElveZa.ConsoleLabel consoleLabel2;
		private ElveZa.ConsoleLabel consoleLabel3;
		/// <summary>
		/// filename and keyword hold the help context that was current before this form was
		/// activated, so LogViewer_Deactivate can put it back.
		/// </summary>
		private string filename;
		private string keyword;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ElveZa.ConsoleLabel consoleLabel4;
		/// <summary>
		/// Instruments of the remote system, read once in the constructor; used both to fill the
		/// instrument dropdown and to expand the "current system" choice into a list of sources.
		/// </summary>
		private Remote.IInstrumentBase[] iInstrumentBases;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// True while LogViewer_Load sets the dropdown selections, so the SelectedIndexChanged
		/// events this raises do not each start a query.
		/// </summary>
		private bool _bSuspendUpdates = false;
		// Command of the most recent query; results of any other command are not shown.
		private volatile string m_latestQuery = null;

		/// <summary>
		/// Currency manager of the table bound last; kept so its ItemChanged handler can be
		/// detached before the grid is bound to a new table.
		/// </summary>
		private System.Windows.Forms.CurrencyManager m_lastCurrencyManager = null;

		/// <summary>
		/// All setup is inside one try, so any failure is only logged and the form is left partly
		/// set up instead of the exception reaching the caller.
		/// </summary>
		public LogViewer()
		{
			try
			{
				// get ready to read from the log
				m_logWriter = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());

				// load the controls
				InitializeComponent();

				// Clears the designer's DataMember so the grid binds directly to the DataTable
				// that UpdateDataSet sets as its DataSource.
				dataGrid1.DataMember = "";

				// add the top menu, styles, mcb requirements etc
				topMenu = AddMenu();
				// add the bottom menu, mcb requirements etc
				toolbar = AddToolbar(this as Form);

				// style the form, including the menus, etc
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Grey80);
				ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Grey80);
				ConsoleStyles.ChangeFont(topMenu, FontStyleType.Menu);
				ConsoleStyles.ChangeBackground(panel1, BackgroundStyleType.Grey90);
				ConsoleStyles.ChangeBackground(panel2, BackgroundStyleType.Grey90);

				// Load some controls we need
				iInstrumentBases = Globals.s_IRemote.RemoteInterfaces;

				// Item order matters: LogViewer_Load selects index 5, which is "All". QueryDB
				// compares the selected text against the same resource strings, not the index.
				dateRange.Items.Clear();
				dateRange.Items.Add(Resources.GetString("LogViewer_Today"));
				dateRange.Items.Add(Resources.GetString("LogViewer_SinceYesterday"));
				dateRange.Items.Add(Resources.GetString("LogViewer_PastWeek"));
				dateRange.Items.Add(Resources.GetString("LogViewer_PastMonth"));
				dateRange.Items.Add(Resources.GetString("LogViewer_PastYear"));
				dateRange.Items.Add(Resources.GetString("LogViewer_All"));

				// ClassName maps these texts back to class names; LogViewer_Load selects index 0,
				// the errors entry.
				filter.Items.Clear();
				filter.Items.Add(Resources.GetString("LogViewer_Errors"));
				filter.Items.Add(Resources.GetString("LogViewer_UserLogEntries"));
				filter.Items.Add(Resources.GetString("LogViewer_Diagnostic"));
				filter.Items.Add(Resources.GetString("LogViewer_Run"));
				filter.Items.Add(Resources.GetString("LogViewer_All"));

				// Both grids take their colours and fonts from the console styles, overriding the
				// designer values; dataGrid1 also gets ivory alternating rows.
				ConsoleStyles.ChangeBackground(resultGrid, BackgroundStyleType.Grey90);
				resultGrid.HeaderBackColor = ConsoleStyles.GetColor(BackgroundStyleType.Grey40);
				resultGrid.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Grey90);
				resultGrid.CaptionBackColor = ConsoleStyles.GetColor(BackgroundStyleType.Grey90);
				resultGrid.BackgroundColor = ConsoleStyles.GetColor(BackgroundStyleType.Grey90);
				resultGrid.HeaderFont = ConsoleStyles.GetFont(FontStyleType.Data1);
				resultGrid.CaptionFont = ConsoleStyles.GetFont(FontStyleType.Data1);
				resultGrid.Font = ConsoleStyles.GetFont(FontStyleType.Data1);

				ConsoleStyles.ChangeBackground(dataGrid1, BackgroundStyleType.Grey90);
				dataGrid1.HeaderBackColor = ConsoleStyles.GetColor(BackgroundStyleType.Grey40);
				dataGrid1.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Grey90);
				dataGrid1.CaptionBackColor = ConsoleStyles.GetColor(BackgroundStyleType.Grey90);
				dataGrid1.BackgroundColor = ConsoleStyles.GetColor(BackgroundStyleType.Grey90);
				dataGrid1.AlternatingBackColor = System.Drawing.Color.Ivory;
				dataGrid1.HeaderFont = ConsoleStyles.GetFont(FontStyleType.Data1);
				dataGrid1.CaptionFont = ConsoleStyles.GetFont(FontStyleType.List);
				dataGrid1.Font = ConsoleStyles.GetFont(FontStyleType.Data1);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// The first two top-level commands are added disabled. The third holds the
		/// create-log-entry item, which opens AddLogEntry. The troubleshoot and help menus are
		/// filled by Globals. The menu is added to this form and returned so the constructor can
		/// style it.
		/// </summary>
		public MenuControl AddMenu()
		{
			Crownwood.DotNetMagic.Menus.MenuControl menu = Globals.CreateMenu();

			Crownwood.DotNetMagic.Menus.MenuCommand c1 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuControl"));
			menu.MenuCommands.Add(c1);
			c1.Enabled = false;

			Crownwood.DotNetMagic.Menus.MenuCommand c2 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuConfigure"));
			menu.MenuCommands.Add(c2);
			c2.Enabled = false;

			Crownwood.DotNetMagic.Menus.MenuCommand c3 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuMaintain"));
			menu.MenuCommands.Add(c3);

			MenuCommand addLog = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuCreateLogEntry"));
			c3.MenuCommands.AddRange(new MenuCommand[] { addLog });
			addLog.Click += new EventHandler(addLog_Click);

			Crownwood.DotNetMagic.Menus.MenuCommand troubleshoot = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuTroubleshoot"));
			menu.MenuCommands.Add(troubleshoot);
			Globals.AddServiceMenuItems(troubleshoot);

			Globals.AddHelpMenu(menu);
			
			// add the menu to the main form
			this.Controls.Add(menu);

			// return the created menu
			return menu;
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
			this.panel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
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
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Grey90;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.List;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.SlateGray;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Default;
			this.label1.Offline = false;
			this.label1.TabIndex = 0;
			this.label1.WordWrap = false;
			// 
			// dataTextBox
			// 
			this.dataTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.dataTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.dataTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Grey90;
			this.dataTextBox.ConsoleFontStyle = ElveZa.FontStyleType.Data1;
			this.dataTextBox.Exclusive = false;
			this.dataTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.dataTextBox.ForeColor = System.Drawing.Color.Navy;
			this.dataTextBox.HasError = false;
			this.dataTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.SimpleText;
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
			this.dateRange.ConsoleBackStyle = ElveZa.BackgroundStyleType.Grey30;
			this.dateRange.ConsoleFontStyle = ElveZa.FontStyleType.Data1;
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
			this.filter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Grey30;
			this.filter.ConsoleFontStyle = ElveZa.FontStyleType.Data1;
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
			this.InstrumentSelection.ConsoleBackStyle = ElveZa.BackgroundStyleType.Grey30;
			this.InstrumentSelection.ConsoleFontStyle = ElveZa.FontStyleType.Data1;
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
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Grey80;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.List;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Default;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.TabIndex = 7;
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Grey80;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.List;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Default;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.TabIndex = 8;
			this.consoleLabel2.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Grey80;
			this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.List;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Default;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.TabIndex = 9;
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Grey90;
			this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.List;
			this.consoleLabel4.DecimalPlaces = -1;
			this.consoleLabel4.Exclusive = false;
			this.consoleLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel4.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Default;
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
		/// Convert the UI filter selection into one of the Log class, Alarm, Diagnostic, Run
		/// </summary>
		/// <returns></returns>
		string ClassName()
		{
			// what database does the user want to see
			string returnClassName = (string)filter.SelectedItem;
			// Each item is compared with its localized resource text. Example: the errors entry
			// becomes "Alarm", and "All" becomes the empty string, which QueryDB reads as no class
			// condition. Text matching no entry is returned unchanged, and no selection gives
			// null.
			if (returnClassName == Resources.GetString("LogViewer_UserLogEntries")) returnClassName = "Log";
			else if (returnClassName == Resources.GetString("LogViewer_Errors")) returnClassName = "Alarm";
			else if (returnClassName == Resources.GetString("LogViewer_Diagnostic")) returnClassName = "Diagnostic";
			else if (returnClassName == Resources.GetString("LogViewer_Run")) returnClassName = "Run";
			else if (returnClassName == Resources.GetString("LogViewer_All")) returnClassName = string.Empty;

			return returnClassName;
		}

		/// <summary>
		/// Builds a SELECT over the log table from the three dropdowns and starts it
		/// asynchronously. Nothing is shown here; results arrive later through UpdateDataSet.
		/// </summary>
		void QueryDB()
		{
			// Returns at once while LogViewer_Load is filling the dropdowns.
			if (_bSuspendUpdates) return;

			string className = ClassName();
			bool classNameSpecified = true;
			// An empty class name means the "All" filter. No class condition is added, and the
			// CLASS column is selected as well.
			if (className == string.Empty) classNameSpecified = false;
			// use arraylist because easier to add
			ArrayList list = new ArrayList(3);

			// foundInstrument decides whether a SOURCE condition is added; list holds the source
			// names for it.
			bool foundInstrument = false;
			string thisInstrument = 
				Globals.systemStyle.Name;
			string selectedInstrument = (string)InstrumentSelection.SelectedItem;

			// Picking this system's own name is treated like the "current system" entry, so the
			// query covers all of its instruments rather than just that one name.
			if (string.Compare(selectedInstrument, thisInstrument, false) == 0) selectedInstrument = Resources.GetString("LogViewer_CurrentSystem");

			if (selectedInstrument == Resources.GetString("LogViewer_CurrentSystem"))
			{
				// For the current system, the sources are every named instrument of the remote
				// system, one fixed extra source when a registry value matches, and the system's
				// own name.
				foreach (Remote.IInstrumentBase instrument in iInstrumentBases)
				{
					if (instrument.Name.Length != 0) list.Add(instrument.Name);
				}

				// If the key is absent, only the instruments and the system name are used. The
				// finally block disposes the key even if reading the value throws.
				Microsoft.Win32.RegistryKey inletKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
					@"SOFTWARE\Velrevel\Inlets\InletKernel\Instruments");
				try
				{
					if (inletKey != null)
					{
						string pump = inletKey.GetValue("PUMP") as string;
						if (pump == "TalrelorGIPump") list.Add("WPC#1234");
					}
				}
				finally
				{
					if (inletKey != null) inletKey.Dispose();
				}

				list.Add(thisInstrument);

				// Always true in this branch, since thisInstrument was just added.
				if (list.Count > 0) foundInstrument = true;
			}
			else if (selectedInstrument == Resources.GetString("LogViewer_All"))
			{
				// With "All" instruments, no SOURCE condition is added.
				foundInstrument = false;
			}
			else
			{
				string instrumentName = (string)InstrumentSelection.SelectedItem;
				// LogViewer_Load shows the fixed extra source under the short name "WPC", so it is
				// mapped back to the name stored in the log before querying.
				if (instrumentName == "WPC") list.Add("WPC#1234");
				else list.Add(instrumentName);

				foundInstrument = true;
			}

			try
			{
				bool filterByDate = true;

				// what date range does the user want to see
				DateTime now = DateTime.Now;
				// midnight is the start of today; every range below counts back from it, not from
				// the current time.
				DateTime onlyDate = now.Date;
				DateTime midnight = onlyDate.Date;
				DateTime minimumDate = midnight;
				string range = (string)dateRange.SelectedItem;
				// "Today" keeps the start of today. Example: "Past week" gives today's midnight
				// minus 7 days. The month range uses a fixed 31 days and the year range 366 days.
				if (range == Resources.GetString("LogViewer_Today")) { }
				else if (range == Resources.GetString("LogViewer_SinceYesterday")) { TimeSpan aDay = new TimeSpan(1, 0, 0, 0); minimumDate = midnight - aDay; }
				else if (range == Resources.GetString("LogViewer_PastWeek")) { TimeSpan aWeek = new TimeSpan(7, 0, 0, 0); minimumDate = midnight - aWeek; }
				else if (range == Resources.GetString("LogViewer_PastMonth")) { TimeSpan aMonth = new TimeSpan(31, 0, 0, 0); minimumDate = midnight - aMonth; }
				else if (range == Resources.GetString("LogViewer_PastYear")) { TimeSpan aYear = new TimeSpan(365+1, 0, 0, 0); minimumDate = midnight - aYear; }
				else { filterByDate = false; minimumDate = midnight; }

				// Adds 23:59:59, so the upper bound is the last second of today. Example: 00:00:00
				// becomes 23:59:59 on the same day. From here on, midnight holds the end of the
				// day.
				TimeSpan aSecond = new TimeSpan(23, 59, 59);
				midnight += aSecond;

				StringBuilder whereClause = new StringBuilder();
				string columnsSelect;
				if (classNameSpecified) 
				{
					// UpdateDataSet addresses columns by position, so the column list chosen here
					// decides what row[1] to row[5] mean there. With a class filter, CLASS is left
					// out.
					columnsSelect = "DATETIMETZ,SUBCLASS,SOURCE,DATA";
					// Single quotes are doubled, so a quote inside a value stays part of the
					// literal.
					whereClause.AppendFormat("class = '{0}'", className.Replace("'", "''"));
				} 
				else
				{
					columnsSelect = "DATETIMETZ,CLASS,SUBCLASS,SOURCE,DATA";
				}
				// A single source uses "=" and several use IN. Example: sources A, B and C give
				// SOURCE IN ('A','B','C').
				if (foundInstrument && list.Count > 0)
				{
					if (whereClause.Length != 0) whereClause.Append(" AND ");
					if (list.Count == 1) whereClause.AppendFormat("SOURCE = '{0}'", ((string)list[0]).Replace("'", "''"));
					else
					{
						whereClause.Append("SOURCE IN (");
						for (int i = 0; i < list.Count; ++i)
						{
							whereClause.AppendFormat("'{0}'", ((string)list[i]).Replace("'", "''"));
							// A comma goes only between items, never after the last.
							if (i < list.Count - 1)
							{
                                whereClause.Append(",");
							}
						}
						whereClause.Append(")");
					}
				}
				if (filterByDate)
				{
					if (whereClause.Length != 0) whereClause.Append(" AND ");
					// The LogWriter formats both bounds in the form its database expects.
					whereClause.AppendFormat("DATETIMETZ BETWEEN {0} AND {1}", m_logWriter.DateTimeFormatted(minimumDate), m_logWriter.DateTimeFormatted(midnight));
				}

				string whereClauseString = "";
				// With no conditions at all, such as "All" in every dropdown, there is no WHERE
				// clause, so the whole table is read, newest first.
				if (whereClause.Length != 0) whereClauseString = string.Format("WHERE {0}", whereClause.ToString());
				string queryCommand = string.Format("SELECT {0} FROM {1} {2} ORDER BY DATETIMETZ DESC", columnsSelect, m_logWriter.TableName, whereClauseString);

				// Errors while building the query are logged by the catch below; errors in the
				// fill are logged inside FillDataSet.
				FillDataSetAsync(queryCommand);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Delegate used to run FillDataSet asynchronously through BeginInvoke.
		/// </summary>
		delegate void FillDataSetHandler(string command);

		void FillDataSetAsync(String command)
		{
			// Recorded before the fill starts, so UpdateDataSet shows only the result whose
			// command equals the latest one. Two queries with identical text both count as
			// current.
			m_latestQuery = command;
			// BeginInvoke runs FillDataSet on a thread-pool thread; FillDataSetEnd completes the
			// call when it finishes.
			new FillDataSetHandler(FillDataSet).BeginInvoke(command, new AsyncCallback(FillDataSetEnd), null);
		}

		/// <summary>
		/// Calls EndInvoke on the delegate that started the call, so the asynchronous call is
		/// completed. FillDataSet catches its own exceptions.
		/// </summary>
		void FillDataSetEnd(IAsyncResult iar)
		{
			System.Runtime.Remoting.Messaging.AsyncResult async = iar as System.Runtime.Remoting.Messaging.AsyncResult;
			if (async != null)
			{
				FillDataSetHandler del = async.AsyncDelegate as FillDataSetHandler;
				if (del != null)
				{
					del.EndInvoke(iar);
				}
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread. It fills a new DataSet, tags it with its command, and
		/// hands it to the UI thread.
		/// </summary>
		void FillDataSet(string command)
		{
			try
			{
				// create a new data set 
				DataSet myDataSet = new DataSet();

				// The log writer is shared, so only one query uses it at a time.
				lock (m_logWriter)
				{
					// get ready to read from the log
					m_logWriter.SetContext(Globals.s_IRemote.RemoteSystem.GetContext());

					// Get an adapter 
					IDbDataAdapter da = m_logWriter.GetNewAdapter(command);

					// Fill the DataSet.
					da.Fill(myDataSet);
				}
				// The tag lets UpdateDataSet compare this result with m_latestQuery.
				myDataSet.ExtendedProperties["Query"] = command;

				// Grid updates must run on the UI thread. BeginInvoke posts UpdateDataSet there
				// without blocking this thread.
				if (this.InvokeRequired)
				{
					UpdateDataSetHandler dlg = new UpdateDataSetHandler(UpdateDataSet);
					this.BeginInvoke(dlg, new object[] {myDataSet});
				}
				else
				{
					UpdateDataSet(myDataSet);
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		delegate void UpdateDataSetHandler(DataSet ds);

		/// <summary>
		/// Runs on the UI thread. It adds the help columns, translates stored names to display
		/// text, binds the table and sizes the columns for the current class.
		/// </summary>
		void UpdateDataSet(DataSet ds)
		{
			// Results of a query that a later one has replaced are not shown.
			if (!object.Equals(ds.ExtendedProperties["Query"], m_latestQuery)) return;
			try
			{
				string className = ClassName();

				// The grid is disabled while it is rebound and enabled again once the binding is
				// in place.
				dataGrid1.Enabled = false;

				// Detaches the handler from the previous table's currency manager, so an old table
				// no longer drives grid_ItemChanged. Removing with a new delegate works because
				// delegates compare by target and method.
				if (m_lastCurrencyManager != null)
				{
					try
					{
						m_lastCurrencyManager.ItemChanged -= new ItemChangedEventHandler(grid_ItemChanged);
					}
					catch(Exception ex)
					{
						TraceLog.WriteException(ex);
					}
				}

				// add help column
				System.Data.DataColumn helpColumn = new System.Data.DataColumn("HELP", System.Type.GetType("System.String"));
				helpColumn.Caption = "";
				helpColumn.DefaultValue = "";
				// HELP is shown as a link column and HELPID is hidden. An empty DefaultValue gives
				// the existing rows empty text instead of null.
				ds.Tables[0].Columns.Add(helpColumn);

				// add hidden column for context-specific help
				System.Data.DataColumn helpIdColumn = new System.Data.DataColumn("HELPID", System.Type.GetType("System.String"));
				helpIdColumn.Caption = "";
				helpIdColumn.DefaultValue = "";
				ds.Tables[0].Columns.Add(helpIdColumn);

				// change the name to be displayed (log, alarm etc)
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					// do the first column
					string field;
					string translatedField;
					field = "";
					translatedField = "";
					// row[1] is CLASS when all classes are queried and SUBCLASS otherwise. Known
					// values are replaced by localized display text; others are kept as they are.
					field = row[1].ToString();
					translatedField = field;
					if (field == "Log") translatedField = Resources.GetString("LogViewer_displayUserLogEntries");
					else if (field == "Errors") translatedField = Resources.GetString("LogViewer_displayAlarm");
					else if (field == "Diagnostic") translatedField = Resources.GetString("LogViewer_displayDiagnostic");
					else if (field == "Run") translatedField = Resources.GetString("LogViewer_displayRun");
					else if (field == "Information") translatedField = Resources.GetString("LogViewer_displayInformation");
					else if (field == "Warning") translatedField = Resources.GetString("LogViewer_displayWarning");
					else if (field == "Error")
					{
						// separate help of context-specific help string (if necessary)
						translatedField = Resources.GetString("LogViewer_displayError");
						// With a class filter, positions 3, 4 and 5 are DATA, HELP and HELPID. For
						// an "Error" row, the text after the first double tab becomes the help id
						// and the link reads "Help". Example: "Leak found\t\t201" gives cch 10,
						// DATA "Leak found", HELPID "201".
						string data = row[3].ToString();
						int cch = data.IndexOf("\t\t");
						if (cch > 0)
						{
							row[5] = data.Substring(cch+2, data.Length-cch-2);
							row[4] = "Help";
							row[3] = data.Substring(0, cch);
						}
						else if (cch == 0)
						{
							row[4] = "";
							row[3] = data.Substring(0, cch);
						}
						else
						{
							row[4] = "";
						}
					}
					else if (field == "Alarm")
					{
						// separate help of context-specific help string (if necessary)
						translatedField = Resources.GetString("LogViewer_displayAlarm");
						// For "Alarm" rows, position 4 is cut at two characters before
						// "Alarm_Help_" when the marker is not at the start. Example: "Leak;
						// Alarm_Help_7" has cch 6 and becomes "Leak".
						string data = row[4].ToString();
						int cch = data.IndexOf("Alarm_Help_");
						if (cch > 0)
						{
							row[4] = data.Substring(0, cch-2);
						}
					}

					row[1] = translatedField;

					// do the third column
					string severity;
					string translatedSeverity;
					severity = "";
					translatedSeverity = "";
					// row[2] is SUBCLASS when all classes are queried and SOURCE otherwise; values
					// equal to a severity name are localized.
					severity = row[2].ToString();
					translatedSeverity = severity;
					if (severity == "Information") translatedSeverity = Resources.GetString("LogViewer_displayInformation");
					else if (severity == "Warning") translatedSeverity = Resources.GetString("LogViewer_displayWarning");
					else if (severity == "Error") translatedSeverity = Resources.GetString("LogViewer_displayError");
					row[2] = translatedSeverity;
				}

				// The link column's clicks go to lc_LinkColumnClicked and its hover events to
				// lc_ColumnMouseHover. It is added as the fifth column style (index 4), which is
				// the column lc_ColumnMouseHover checks.
				DataGridLinkColumn lc = new DataGridLinkColumn(dataGrid1);
				lc.LinkColumnClicked += new DataGridLinkColumn.LinkColumnClickedEventHandler(lc_LinkColumnClicked);
				lc.MappingName = "HELP";
				lc.Width = 20;
				lc.Alignment = HorizontalAlignment.Right;
				lc.LinkColumnMouseHover += new MouseEventHandler(lc_ColumnMouseHover);

				// fetch the data into the view
				dataGrid1.DataSource = ds.Tables[0];
				try
				{
					// listen in case we need to update column widths
					m_lastCurrencyManager = (CurrencyManager) dataGrid1.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
					m_lastCurrencyManager.ItemChanged += new ItemChangedEventHandler(grid_ItemChanged);
				}
				catch(Exception ex)
				{
					TraceLog.WriteException(ex);
				}
				dataGrid1.Enabled = true;

				// The style maps to the table's name so the grid applies it. It copies the grid's
				// colours so rows look the same under the style.
				DataGridTableStyle ts = new DataGridTableStyle();
				ts.MappingName = ds.Tables[0].TableName;

				// Set other properties.

				ts.AlternatingBackColor = dataGrid1.AlternatingBackColor;
				ts.BackColor = dataGrid1.BackColor;
				ts.ForeColor = dataGrid1.ForeColor;
				ts.GridLineColor = dataGrid1.GridLineColor;
				ts.GridLineStyle = dataGrid1.GridLineStyle;
				ts.HeaderBackColor = dataGrid1.HeaderBackColor;
				ts.HeaderFont = dataGrid1.HeaderFont;
				ts.HeaderForeColor = dataGrid1.HeaderForeColor;
				ts.LinkColor = dataGrid1.LinkColor;
				ts.SelectionBackColor = dataGrid1.SelectionBackColor;
				ts.SelectionForeColor = dataGrid1.SelectionForeColor;

				DataGridTextBoxColumn tc1 = new DataGridTextBoxColumn();
				DataGridTextBoxColumn tc2 = new DataGridTextBoxColumn();
				DataGridTextBoxColumn tc3 = new DataGridTextBoxColumn();
				DataGridTextBoxColumn tc4 = new DataGridTextBoxColumn();
				DataGridTextBoxColumn tc5 = new DataGridTextBoxColumn();
				DataGridTextBoxColumn tcHelpId = new DataGridTextBoxColumn();

				tc1.MappingName = "DATETIMETZ";
				tc2.MappingName = "CLASS";
				tc3.MappingName = "SUBCLASS";
				tc4.MappingName = "SOURCE";
				tc5.MappingName = "DATA";
				tcHelpId.MappingName = "HELPID";
				// Width 0 keeps HELPID in the table for lc_LinkColumnClicked without showing it.
				tcHelpId.Width = 0;

				// The order of column styles is the display order; the HELP link sits between
				// SOURCE and DATA.
				ts.GridColumnStyles.Add(tc1);
				ts.GridColumnStyles.Add(tc2);
				ts.GridColumnStyles.Add(tc3);
				ts.GridColumnStyles.Add(tc4);
				ts.GridColumnStyles.Add(lc);
				ts.GridColumnStyles.Add(tc5);
				ts.GridColumnStyles.Add(tcHelpId);

				dataGrid1.TableStyles.Clear();
				dataGrid1.TableStyles.Add(ts);

				int dw = dataGrid1.Width;
				// The width budget is the grid width minus the row header and 2 pixels. Example: a
				// 640-pixel grid with a 41-pixel row header leaves 597.
				int columnWidthRemaining = dw - dataGrid1.RowHeaderWidth - 2;

				// in order to prevent the horizontal scrollbar from being shown,
				// check to see if the vertical scroll bar is visible, and if it is, 
				// subtract 16 pixels from the columns width remaining
				if (!(dataGrid1.VisibleRowCount == ds.Tables[0].Rows.Count))
				{
					columnWidthRemaining -= 16;
				}

				int colWide = dataGrid1.TableStyles[0].GridColumnStyles.Count - 3;  
				bool idInTable = (className == "Log" || className == "Alarm");
				if (idInTable) colWide++;
				int preferredWidth = 0;
				// Example: 597 pixels over 4 columns gives 149 each; anything below 75 is raised
				// to 75.
				if (colWide > 0) preferredWidth = columnWidthRemaining / colWide;
				if (preferredWidth < 75) preferredWidth = 75;
			
				// Columns take their widths in order from columnWidthRemaining through
				// GetRemainingWidth. Earlier columns get their preferred width first, and the
				// message column (DATA for Log and Alarm, SOURCE for Run) takes what is left.
				foreach (DataGridColumnStyle dgcs in dataGrid1.TableStyles[0].GridColumnStyles)
				{
					DataGridTextBoxColumn dgtbc = (DataGridTextBoxColumn)dgcs;
					switch (dgcs.MappingName)
					{
						case "DATETIMETZ":
							dgtbc.HeaderText = Resources.GetString("LogViewer_DateTimeHeader");
							// Dates are shown with the application's short date and time patterns,
							// not the current culture's.
							dgtbc.Format = AcquityResources.DateTimeFormat.ShortDatePattern + " " + AcquityResources.DateTimeFormat.ShortTimePattern;
							dgtbc.FormatInfo = DateTimeFormatInfo.CurrentInfo;
							preferredWidth = 125;
							GetRemainingWidth(ref columnWidthRemaining, ref preferredWidth, true);
							dgcs.Width = preferredWidth;
							break;
						case "CLASS":
							// With a class filter, CLASS is not in the result, so its column is
							// hidden. Under "All" it shows the class with a content header.
							switch (className)
							{
								case "Log":
								case "Alarm":
								case "Diagnostic":
								case "Run":
									dgcs.Width = 0;
									break;
								default:
									dgtbc.NullText = "";
									dgtbc.HeaderText = Resources.GetString("LogViewer_ContentHeader");
									preferredWidth = 125;
									GetRemainingWidth(ref columnWidthRemaining, ref preferredWidth, true);
									dgcs.Width = preferredWidth;
									break;
							}
							break;
						case "SUBCLASS":
							dgtbc.NullText = "";
							// The SUBCLASS header depends on the class: operator for Log, severity
							// for Alarm, and wider columns for Diagnostic, Run and "All".
							switch (className)
							{
								case "Log":
									dgtbc.HeaderText = Resources.GetString("LogViewer_OperatorHeader");
									preferredWidth = 75;
									break;
								case "Alarm":
									dgtbc.HeaderText = Resources.GetString("LogViewer_SeverityHeader");
									preferredWidth = 75;
									break;
								case "Diagnostic":
									dgtbc.HeaderText = Resources.GetString("LogViewer_DiagnosticHeader");
									preferredWidth = 125;
									break;
								case "Run":
									dgtbc.HeaderText = Resources.GetString("LogViewer_RunHeader");
									preferredWidth = 125;
									break;
								default:
									dgtbc.HeaderText = Resources.GetString("LogViewer_Description");
									preferredWidth = 125;
									break;
							}
							GetRemainingWidth(ref columnWidthRemaining, ref preferredWidth, true); 
							dgcs.Width = preferredWidth;
							break;
						case "SOURCE":
							switch (className)
							{
								case "Run":
									dgtbc.HeaderText = Resources.GetString("LogViewer_MessageHeader");
									// Gives the column all that remains. Example: with 300 left,
									// preferred becomes 298, GetRemainingWidth subtracts 298+2 to
									// leave 0, and the width is set to 300.
									preferredWidth = columnWidthRemaining-2;
									GetRemainingWidth(ref columnWidthRemaining, ref preferredWidth, true);
									dgcs.Width = preferredWidth+2;
									break;
								default:
									dgtbc.NullText = "";
									dgtbc.HeaderText = Resources.GetString("LogViewer_InstrumentHeader");
									preferredWidth = 100;
									GetRemainingWidth(ref columnWidthRemaining, ref preferredWidth, true);
									dgcs.Width = preferredWidth;
									break;
							}
							break;
						case "DATA":
							switch (className)
							{
								case "Log":
									dgtbc.HeaderText = Resources.GetString("LogViewer_CommentHeader");
									preferredWidth = columnWidthRemaining-2;
									GetRemainingWidth(ref columnWidthRemaining, ref preferredWidth, true);
									dgcs.Width = preferredWidth+2;
									break;
								case "Alarm":
									dgtbc.HeaderText = Resources.GetString("LogViewer_MessageHeader");
									preferredWidth = columnWidthRemaining-2;
									GetRemainingWidth(ref columnWidthRemaining, ref preferredWidth, true);
									dgcs.Width = preferredWidth+2;
									break;
								// For other classes DATA is hidden in the grid; its full text
								// still appears in the detail pane.
								default:
									dgcs.Width = 0;
									break;
							}
							break;
						case "HELP":
							switch (className)
							{
								// The help link is visible only for Alarm, at 20 pixels and
								// without the 75-pixel minimum.
								case "Alarm":
									dgtbc.HeaderText = "";
									preferredWidth = 20;
									GetRemainingWidth(ref columnWidthRemaining, ref preferredWidth, false);
									dgcs.Width = preferredWidth;
									break;
								default:
									dgcs.Width = 0;
									break;
							}
							break;
						case "HELPID":
							dgcs.Width = 0;
							break;
                        default:
                            break;
					}
				}

				// Refreshes the detail pane for whichever row is current in the new binding.
				dataGrid1_CurrentCellChanged(dataGrid1, EventArgs.Empty);
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Clamps preferredWidth so that it plus 2 pixels fits the budget, optionally raises it to
		/// 75, then takes width plus 2 from the budget. Example: with 100 left, 125 is clamped to
		/// 98 and 0 remains. With 50 left, 125 becomes 48, is raised to 75, and the budget goes to
		/// -27.
		/// </summary>
		void GetRemainingWidth(ref int columnWidthRemaining, ref int preferredWidth, bool setMinWidth)
		{
			int extraPixelsAdded = 2;	// two pixels are apparently added per grid column
			int minWidth = 75;
			if (preferredWidth > columnWidthRemaining-extraPixelsAdded) preferredWidth = columnWidthRemaining-extraPixelsAdded;
			if (setMinWidth)
			{
				if (preferredWidth < minWidth) preferredWidth = minWidth;
			}

			columnWidthRemaining = columnWidthRemaining -  (preferredWidth+extraPixelsAdded);
		}

		private void LogViewer_Load(object sender, EventArgs e)
		{
			try
			{
				// get ready to read from the log
				m_logWriter.SetContext(Globals.s_IRemote.RemoteSystem.GetContext());
				// Set before the dropdowns change, so their SelectedIndexChanged events do not
				// query.
				_bSuspendUpdates = true;

				// Index 5 of the date range is "All"; index 0 of the filter is the errors entry.
				dateRange.SelectedIndex = 5;
				filter.SelectedIndex = 0;

				// get list of instruments that are in the log
				string translateCommand = string.Format("SELECT DISTINCT SOURCE,CLASS FROM {0}", m_logWriter.TableName);

				// Start a new command. 
				IDbCommand command = m_logWriter.GetNewCommand(translateCommand);

				// Open the connection.
				command.Connection.Open();

				// Execute the command.
				IDataReader reader;
				reader = command.ExecuteReader();

				// Used as a case-sensitive set of source names. A source is added the first time
				// it appears with a class other than Run, so a source seen only in Run rows is
				// left out.
				IDictionary instrumentHash = new HybridDictionary(10, false);
				while (reader.Read())
				{
					object myInst = reader.GetValue(0);
					string translateInstrument = myInst as string;
					if (translateInstrument != null && translateInstrument.Length > 0)
					{
						if (!instrumentHash.Contains(translateInstrument))
						{
							string translateClass = reader.GetValue(1) as string;
							if (translateClass == null || (translateClass != "Run" && translateClass != Resources.GetString("LogViewer_Run")))
							{
								// The fixed extra source is listed as "WPC"; QueryDB maps it back.
								if (translateInstrument == "WPC#1234") translateInstrument = "WPC";
								instrumentHash[translateInstrument] = translateInstrument;
							}
						}
					}
				}
				command.Connection.Close();

				// add instruments from this remote system
				ArrayList list = new ArrayList();
				foreach (Remote.IInstrumentBase instrument in iInstrumentBases)
				{
					if (instrument.Name.Length != 0) list.Add(instrument.Name);
				}
				InstrumentSelection.Items.Clear();
				// Sorted is on while adding, so names go in alphabetically. It is turned off
				// before the two fixed entries are inserted, so they stay at indexes 0 and 1.
				InstrumentSelection.Sorted = true;
				foreach (object obj in list)
				{
					string translateInstrument = (string)obj;
					InstrumentSelection.Items.Add(translateInstrument);
					// Instruments of the remote system are removed from the set so they are not
					// listed twice.
					if (instrumentHash.Contains(translateInstrument))
					{
						instrumentHash.Remove(translateInstrument);
					}
				}

				// add other instruments
				foreach (object obj in instrumentHash.Keys)
				{
					string translateInstrument = (string)obj;
					InstrumentSelection.Items.Add(translateInstrument);
				}
				InstrumentSelection.Sorted = false;

				// add offline System and All
				InstrumentSelection.Items.Insert(0, Resources.GetString("LogViewer_CurrentSystem"));
				InstrumentSelection.Items.Insert(1, Resources.GetString("LogViewer_All"));

				// select the System by default
				InstrumentSelection.SelectedIndex = 0;

				_bSuspendUpdates = false;
			}
			catch (Exception ex)
			{
				// Cleared on failure as well, so later dropdown changes still query.
				_bSuspendUpdates = false;
				TraceLog.WriteException(ex);
			}
		}

		private void button_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking a radio button also raises CheckedChanged, so only the button becoming
			// checked triggers a query.
			RadioButton bn = (RadioButton)sender;
			// if this one is checked, refresh the grid
			if (bn.Checked) QueryDB();
		}

		/// <summary>
		/// Shows the DATA of the current row in the detail pane. The row is read through the
		/// currency manager's DataView, so the index matches the row order the grid displays.
		/// </summary>
		private void dataGrid1_CurrentCellChanged(object sender, EventArgs e)
		{
			string theValue = string.Empty;
			DataTable table = (DataTable)dataGrid1.DataSource;
			if (table != null)
			{
				int row = dataGrid1.CurrentRowIndex;
				// No current row, or an index past the table's rows, leaves the pane empty.
				if (row >= 0 && table.Rows.Count > row)
				{
					// get the full value from the current cell
					CurrencyManager cm = (CurrencyManager)dataGrid1.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
					DataView d = (DataView)cm.List;
					theValue = "";
					DataRow dr = d[row].Row;
					object objData = dr["DATA"];
					if (objData != null)
					{
						string nonNullValue = objData as string;
						if (nonNullValue != null) theValue = nonNullValue;
					}
				}
			}

			dataTextBox.Text = theValue;

			// A value starting with '<' is treated as XML. If a converter exists it may turn it
			// into text; a result that still starts with '<' is shown as a grid.
			if (theValue.Length > 0 && theValue[0] == '<')
			{
				// convert xml format if applicable
				if (Globals.convertXML != null)
				{
					theValue = Globals.convertXML.XmlToText(theValue);
				}
			}

			// if the result column is xml, then show the result grid
			if (theValue.Length > 0 && theValue[0] == '<') 
			{
				label1.Visible = false;
				dataTextBox.Visible = false;
				resultGrid.Visible = true;
				// populate the result grid with the xml stored in the data column

				DataSet myDataSet = new DataSet();

				//Read in the xml and store it in an xmlTextReader instance.
				System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(theValue,System.Xml.XmlNodeType.Document,null);
				// With no resolver, no external resources are fetched while parsing.
				xmlReader.XmlResolver = null;
				// Move the readed if the xml has been edited in notepad.
				xmlReader.ReadOuterXml();
				//Use the ReadXml method to read the XML schema into the dataset first then  
				//read the xml data into the dataset.
				myDataSet.ReadXml(xmlReader);

				// A single table is bound directly; several tables bind the whole DataSet, so the
				// grid can navigate between them.
				if (myDataSet.Tables.Count == 1)
				{
					resultGrid.DataSource = myDataSet.Tables[0];
				}
				else
				{
					resultGrid.DataSource = myDataSet;
				}
			}
			else
			{
					// Plain text shows in the text box with its label, and the XML grid is hidden.
					dataTextBox.Text = theValue;
				label1.Visible = true;
				dataTextBox.Visible = true;
				resultGrid.Visible = false;
			}
		}

		private void LogViewer_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F5 re-runs the query with the current selections.
			if (e.KeyCode == Keys.F5) QueryDB();
		}

		private void SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Shared by the date range, filter and instrument dropdowns.
			QueryDB();
		}

		private void LogViewer_Activated(object sender, EventArgs e)
		{
			// The log is re-read each time the form becomes active. The current help context is
			// then saved before this form's context replaces it.
			QueryDB();
			
			// set the help context: save the original one
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetContextID(this, "HelpID_LogViewer");
		}

		/// <summary>
		/// Puts back the help context saved in LogViewer_Activated.
		/// </summary>
		private void LogViewer_Deactivate(object sender, EventArgs e)
		{
			// restore the original context
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		#region bottom toolbar

		public ConsoleToolBar AddToolbar(Form f)
		{
			ConsoleToolBar tb;
			// A true system parameter selects only Refresh and Print; otherwise Export and
			// ReturnHome are also added.
			if (SystemParameters.ToBool("IsTalrelorConsole"))
			{
				tb = new ConsoleToolBar(Size, new ConsoleToolBar.ToolButton[] {
																				  ConsoleToolBar.ToolButton.Refresh,
																				  ConsoleToolBar.ToolButton.Print,
                                                                              });
			}
			else
				tb = new ConsoleToolBar(Size, new ConsoleToolBar.ToolButton[] {
																				  ConsoleToolBar.ToolButton.Refresh,
																				  ConsoleToolBar.ToolButton.Print,
																				  ConsoleToolBar.ToolButton.Export,
																				  ConsoleToolBar.ToolButton.ReturnHome,
																			  });
            
			// The toolbar's height is matched to the form's.
			tb.Size = new Size(tb.Width, this.Height);
			f.Controls.Add(tb);

			// Print and Refresh run this form's handlers; ReturnHome goes to a shared handler in
			// Globals.
			tb.SetButtonDelegate(ConsoleToolBar.ToolButton.Print, new ConsoleToolBar.ToolButtonDelegate(print_Click));
			tb.SetButtonDelegate(ConsoleToolBar.ToolButton.Refresh, new ConsoleToolBar.ToolButtonDelegate(refresh_Click));
			tb.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));

			return tb;
		}

		private Font CreatePrinterFont(string familyRes, string sizeRes, string styleRes)
		{
			// Size and style are parsed from resource strings by ConsoleFontDef; the family name
			// is used as given.
			float size = ConsoleFontDef.GetFontSize(sizeRes);
			FontStyle style = ConsoleFontDef.GetFontStyle(styleRes);
			return new Font(familyRes, size, style);
		}

		/// <summary>
		/// Builds a print document with a heading that describes the current selections, followed
		/// by one text block per grid row, then shows the print dialog.
		/// </summary>
		private void PrintView()
		{
			AcquityPrintDocument applicationDocument = 
				new AcquityPrintDocument(Resources.GetString("Acquity_Log"));

			// create the heading for the data to be printed (which option was selected)
			string filterString = (string)this.filter.SelectedItem;
			string instrumentString = (string)this.InstrumentSelection.SelectedItem;
			string dateRangeString = (string)this.dateRange.SelectedItem;
			StringBuilder sb = new StringBuilder("\r\n");

			sb.AppendFormat(Resources.GetString("LogViewer_Database"), Globals.Database);
			// Compares with the literal "All" ignoring case, not with the localized resource text.
			if (string.Compare(filterString, "All", true) == 0) 
			{
				sb.Append(Resources.GetString("LogViewer_AllLogEntries"));
			}
			else 
			{
				// can't create an overload of string.Format() that takes a single argument, so use AppendFormat()
                sb.AppendFormat(Resources.GetString("LogViewer_ClassEntries"), filterString);
			}

			if (string.Compare(instrumentString, "All", true) != 0) 
			{
				sb.AppendFormat(Resources.GetString("LogViewer_ForInstrument"), instrumentString);
			}
			
			if (string.Compare(dateRangeString, "All", true) != 0) 
			{
				sb.AppendFormat(Resources.GetString("LogViewer_EnteredDate"), dateRangeString);
			}

			string printString = sb.ToString();
			Font fDesc = CreatePrinterFont(Resources.GetString("FontFamily"), Resources.GetString("LogViewer_DescFontSize"), Resources.GetString("FontStyle"));
			applicationDocument.AddText(printString, fDesc);

			// create a default font to print with
			Font fRow = CreatePrinterFont(Resources.GetString("FontFamily"), Resources.GetString("FontSize"), Resources.GetString("LogViewer_RowFontStyle"));
			Font fDefault = CreatePrinterFont(Resources.GetString("FontFamily"), Resources.GetString("FontSize"), Resources.GetString("FontStyle"));
			Font fXml = CreatePrinterFont(Resources.GetString("LogViewer_XmlFontFamily"), Resources.GetString("LogViewer_XmlFontSize"), Resources.GetString("FontStyle"));

			// prepare data to print
			DataTable table = dataGrid1.DataSource as DataTable;
			if (table != null)
			{
				foreach (DataRow drow in table.Rows)
				{
					// The heading builder is reused; each row starts from empty.
					sb.Length = 0;

					int num = drow.ItemArray.Length;
					// Writes every item except the last, which is HELPID, each followed by four
					// spaces.
					for (int i=0; i<num-1; ++i) 
					{
						// find out whether the item in the row is a string containing xml
						object obj = drow.ItemArray[i];
						string value = obj as string;
						// Values starting with '<' go through the XML converter when one exists.
						if (value != null && value.Length > 0 && value[0] == '<')
						{
							// convert xml if applicable
							if (Globals.convertXML != null)
							{
								value = Globals.convertXML.XmlToText(value);
							}
							sb.AppendFormat("{0}    ", value);
						}
						else
						{
							sb.AppendFormat("{0}    ", obj.ToString());
						}
					}
					sb.Append("\n");
					string stringToPrint = sb.ToString();
					applicationDocument.AddText(stringToPrint, fRow);
					applicationDocument.AddText("\r\n");
				}
			}

			PrintDialog d = new PrintDialog();
			d.Document = applicationDocument;

			// Prints only if the user confirms; the printer chosen in the dialog is copied onto
			// the document.
			DialogResult printed = d.ShowDialog();
			if (printed == DialogResult.OK) 
			{
				applicationDocument.PrinterSettings = d.PrinterSettings;
				applicationDocument.Print();
			}

			// don't forget to dispose fonts!
			fRow.Dispose();
			fDesc.Dispose();
			fDefault.Dispose();
		}

		private void addLog_Click(object sender, EventArgs e)
		{
			// Opens the entry dialog modally; the grid is not re-queried here.
			AddLogEntry lv = new AddLogEntry();
			lv.ShowDialog();
		}

		private void print_Click(object sender, EventArgs e)
		{
			PrintView();
		}

		/// <summary>
		/// Runs on the calling thread. It replaces the export file with the entries of the last 30
		/// days, one line per row: a five-digit row number and then date, subclass, source and
		/// data, each in quotes.
		/// </summary>
		public void ServiceExport() 
		{
			string fileName = AcquitySettings.InstrumentsDirectory + @"\LogDatabase\RecentLogDatabase.txt";

			// append the data to a file
			// start now and go back to contain 30 days of data
			DateTime now = DateTime.Now;
			// Counts 30 days back from the current moment, so unlike QueryDB the bounds are not
			// aligned to midnight.
			DateTime past = now-new TimeSpan(30, 0, 0, 0);
			string queryCommand = "SELECT DATETIMETZ,SUBCLASS,SOURCE,DATA FROM " + m_logWriter.TableName + 
                string.Format(" WHERE DATETIMETZ BETWEEN {0} AND {1}", 
								m_logWriter.DateTimeFormatted(past), m_logWriter.DateTimeFormatted(now)) + 
								" ORDER BY DATETIMETZ DESC";

			m_logWriter.SetContext(Globals.s_IRemote.RemoteSystem.GetContext());
			// create a new data set 
			DataSet myDataSet = new DataSet();
			// Get an adapter 
			IDbDataAdapter da = m_logWriter.GetNewAdapter(queryCommand);
			// Fill the DataSet.
			da.Fill(myDataSet);

			// if the file exists, delete it
			if (System.IO.File.Exists(fileName)) System.IO.File.Delete(fileName);
			using (StreamWriter log = System.IO.File.CreateText(fileName))
			{
				DataTable table = myDataSet.Tables[0];
				for (int i=0; i<table.Rows.Count; ++i)
				{
					DataRow drow = table.Rows[i];
					string [] data = new string[4];
					int offset = 0;
					object obj = drow["DATETIMETZ"];
					if (obj != null) data[offset++] = ((DateTime)obj).ToString(AcquityResources.DateTimeFormat.ShortDatePattern + " " + AcquityResources.DateTimeFormat.ShortTimePattern);
					else data[offset++] = null;
					data[offset++] = drow["SUBCLASS"] as string;
					data[offset++] = drow["SOURCE"] as string;
					data[offset++] = drow["DATA"] as string;
					offset = 0;
					// Nulls become empty strings, so every line has the same four data fields.
					for (; offset < data.Length; offset++) if (data[offset]==null) data[offset] = string.Empty;

					// format the line so it imports nicely into excel
					offset = 0;
					// "d5" pads the row number. Example: the seventh row starts with "00007".
					log.Write("\"" + (i+1).ToString("d5") + "\", \"" + data[offset++] + "\"");
					for (; offset < data.Length; offset++) log.Write(", \"" + data[offset] + "\"");
					log.Write(Environment.NewLine);
				}
			}
		}

		private void refresh_Click(object sender, EventArgs e)
		{
			// Re-runs the query with the current selections.
			QueryDB();
		}


		// if the user has clicked in the HELP column, then display the help for the associated error/alarm
		private void lc_LinkColumnClicked(string hyperlink)
		{
			try
			{
				// Reads SOURCE and HELPID of the current row; an empty source leaves both help
				// paths empty.
				string theValue = string.Empty;
				string helpId = null;
				DataTable table = (DataTable)dataGrid1.DataSource;
				if (table != null)
				{
					int row = dataGrid1.CurrentRowIndex;
					if (row >= 0 && table.Rows.Count > row)
					{
						// get the full value from the current cell
						CurrencyManager cm = (CurrencyManager)dataGrid1.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
						DataView d = (DataView)cm.List;
						theValue = "";
						DataRow dr = d[row].Row;
						object objData = dr["SOURCE"];
						if (objData != null)
						{
							string nonNullValue = objData as string;
							if (nonNullValue != null) 
							{
								theValue = nonNullValue;
							}
						}
						// find the component-specific html pages for context-specific help
						object objHelpId = dr["HELPID"];
						if (objHelpId != null)
						{
							string nonNullValue = objHelpId as string;
							if (nonNullValue != null) 
							{
								helpId = nonNullValue;
							}
						}
					}
				}

				string pathToSubHelpFile = "";
				string pathToSubHelpFilePage =  "";
				if (theValue != "")
				{
					// The source name is looked up as a remote instrument. The help file comes
					// from the assembly of the first "IRemote" interface without "AMT" whose
					// IdentityInfo is valid.
					Remote.IInstrumentBase instrument = Globals.s_IRemote.GetRemoteInterface(theValue);
					if (instrument != null)
					{
						System.Type instrumentType = instrument.GetType();
						if (instrumentType != null)
						{
							// we need to find what IRemote interface the instrument implements
							IdentityInfo ii = null;
							Type[] interfaces = instrumentType.GetInterfaces();
							foreach (Type i in interfaces)
							{
								if (i.Name.StartsWith("IRemote") && !i.Name.Contains("AMT"))
								{
									Type t = instrumentType.GetInterface(i.Name, true);
									// retrieve assembly for that interface
									ii = new IdentityInfo(t.Assembly);
									if (ii != null && ii.IsValid)
									{
										// don't need to keep looking for other IRemote
										break;
									}
								}
							}
							// retrieve location of custom help file and 
							if (ii != null && ii.IsValid) 
							{
								if (helpId != null)
								{
									// turn HelpID_Alarm_2xx into help page 2xx.htm
									string pageString = helpId.Replace("Alarm_Help_", "");
									int page = -1;
									try
									{
										// A numeric id after the prefix is removed selects the
										// instrument's own help file; otherwise the base alarm
										// pages are used. Example: "Alarm_Help_205" gives 205, so
										// the page is the sub-file's alarm folder plus
										// "/Alarm_Help_205.htm". A non-numeric id leaves page at
										// -1.
										page = Convert.ToInt32(pageString);
									}
									catch (Exception)
									{ }
									if (page >= 0)
									{
										// this is a custom instrument page
										pathToSubHelpFile = ii.HelpSubFile + ".chm" + "::";
										pathToSubHelpFilePage = ii.HelpSubFileAlarmPage + "/" + helpId + ".htm";
									}
									else
									{
										// this is a base page
										pathToSubHelpFilePage = ii.HelpFileAlarmPage + "/" + helpId + ".htm";
									}
								}
							}
						}
					}
				}

				// update the help
				F1HelpFilter.SetHelpID(this, pathToSubHelpFile, pathToSubHelpFilePage);
				F1HelpFilter.ShowContextHelp();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public void lc_ColumnMouseHover(object sender, MouseEventArgs e)
		{
			try
			{
				// Shows a hand cursor over a HELP cell with non-empty text; anywhere else the
				// default cursor is restored.
				DataGrid.HitTestInfo hitTest = this.dataGrid1.HitTest(e.X, e.Y);

				if (hitTest.Type == DataGrid.HitTestType.Cell && hitTest.Column == 4)		// 4 is the column of hyperlink "HELP"
				{
					DataTable table = (DataTable)dataGrid1.DataSource;
					if (table != null)
					{
						int row = dataGrid1.CurrentRowIndex;
						if (row >= 0 && table.Rows.Count > row)
						{
							// get the full value from the current cell
							CurrencyManager cm = (CurrencyManager)dataGrid1.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
							// The hit row is looked up in the DataView that holds the current row,
							// so the index follows the grid's display order.
							string theValue = ((DataRowView)cm.Current).DataView[hitTest.Row].Row["HELP"].ToString();
							if (theValue != "")
							{
								// display the change
								this.Cursor = System.Windows.Forms.Cursors.Hand;
								return;
							}
						}
					}
				}

				// display the default
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void grid_ItemChanged(object sender, ItemChangedEventArgs e)
		{
			// Called when a bound item changes, so the detail pane matches the row's new contents.
			dataGrid1_CurrentCellChanged(dataGrid1, EventArgs.Empty);
		}
		#endregion

	}
}
