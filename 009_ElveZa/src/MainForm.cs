/*
 * A Windows Forms viewer that loads offline log files into a shared collator and plots a chosen
 * time range of their data. Opening a file reads the collator's earliest and latest data times,
 * sets the picker limits and the slider ranges (in whole seconds from the start), then initializes
 * and loads the plot. Sliders, pickers and plot events keep each other in step: a slider moves its
 * picker, and a picker keeps the end at least one second after the start, moves its slider and
 * reloads the plot. While the plot itself pushes a range into the controls, a flag stops those
 * reloads. Before the form is built, Main runs the resource initializers of every loaded assembly.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Reflection;
using System.Collections.Specialized;
using Microsoft.Win32;
using System.Threading;

using ElveZa.TalriLia;

namespace ElveZa
{
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared collator taken from StatusCollator.TheCollator in the constructor; every file
		/// open, close and plot initialization goes through it.
		/// </summary>
		private StatusCollator m_collator = null;

		/// <summary>
		/// Earliest and latest data time after the last open; each slider position is a count of
		/// seconds added to m_start.
		/// </summary>
		private DateTime  m_start = new DateTime(0);
		private DateTime  m_end = new DateTime(0);

		private int windowMinutes = 10;

		/// <summary>
		/// Read only by EnableControls, which must be called after every change to it.
		/// </summary>
		private bool m_bFileOpened = false;
		private System.Windows.Forms.TrackBar m_trackBarStart;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker m_startDateTimePicker;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker m_endDateTimePicker;
		private System.Windows.Forms.TrackBar m_trackBarEnd;

		/// <summary>
		/// True while plot events write into the pickers, so the picker handlers skip LoadData and
		/// the plot is not reloaded with the range it just reported.
		/// </summary>
		private bool _disableLoad;

		/// <summary>
		/// The maximum number of points per channel to display
		/// </summary>
		private const int maxPoints = 2000;
		private StatusPlot m_statusPlot1;
		private Crownwood.DotNetMagic.Menus.MenuCommand fileMenu;
		private Crownwood.DotNetMagic.Menus.MenuCommand menuOpen;
		private Crownwood.DotNetMagic.Menus.MenuCommand menuCloseAll;
		private Crownwood.DotNetMagic.Menus.MenuControl mainMenu1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private IDictionary channelProperties = new HybridDictionary(5);

		/// <summary>
		/// Any exception during setup is logged through TraceLog and not rethrown, so the form is
		/// still returned.
		/// </summary>
		public MainForm()
		{
			try
			{
				InitializeComponent();
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.TaskStyle);
				ConsoleStyles.ChangeBackground(mainMenu1, BackgroundStyleType.TaskStyle);

				ConsoleStyles.ChangeFont(mainMenu1, FontStyleType.TaskStyle);
				m_collator = StatusCollator.TheCollator;

				m_statusPlot1.DataChanged += new StatusPlot.DataChangedEventHandler(m_statusPlot1_DataChanged);
				m_statusPlot1.FullViewEvent += new StatusPlot.FullViewEventHandler(m_statusPlot1_FullViewEvent);

				EnableControls();
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
		
		/// <summary>
		/// Chains to the default constructor first so the collator and handlers exist; each
		/// argument is opened in turn, and each open resets the range to span all files added so
		/// far.
		/// </summary>
		public MainForm(string[] args) : this()
		{
			// Open the named files
			foreach(string a in args)
			{
				OpenFile(a);
			}
		}

		private void EnableControls()
		{
			m_startDateTimePicker.Enabled = m_bFileOpened;
			m_endDateTimePicker.Enabled = m_bFileOpened;
			m_trackBarStart.Enabled = m_bFileOpened;
			m_trackBarEnd.Enabled = m_bFileOpened;
			
			menuCloseAll.Enabled = m_bFileOpened;
			menuCloseAll.Enabled = m_bFileOpened;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.m_trackBarStart = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.m_startDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.m_endDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.m_trackBarEnd = new System.Windows.Forms.TrackBar();
			this.m_statusPlot1 = new ElveZa.StatusPlot();
			this.fileMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.menuOpen = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.menuCloseAll = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.mainMenu1 = new Crownwood.DotNetMagic.Menus.MenuControl();
			((System.ComponentModel.ISupportInitialize)(this.m_trackBarStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_trackBarEnd)).BeginInit();
			this.SuspendLayout();
			// 
			// m_trackBarStart
			// 
			resources.ApplyResources(this.m_trackBarStart, "m_trackBarStart");
			this.m_trackBarStart.Name = "m_trackBarStart";
			this.m_trackBarStart.TickStyle = System.Windows.Forms.TickStyle.None;
			this.m_trackBarStart.ValueChanged += new System.EventHandler(this.trackBarStart_ValueChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Name = "label1";
			// 
			// m_startDateTimePicker
			// 
			resources.ApplyResources(this.m_startDateTimePicker, "m_startDateTimePicker");
			this.m_startDateTimePicker.CalendarForeColor = System.Drawing.Color.Navy;
			this.m_startDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.m_startDateTimePicker.Name = "m_startDateTimePicker";
			this.m_startDateTimePicker.ShowUpDown = true;
			this.m_startDateTimePicker.ValueChanged += new System.EventHandler(this.startDateTimePicker_ValueChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Name = "label2";
			// 
			// m_endDateTimePicker
			// 
			resources.ApplyResources(this.m_endDateTimePicker, "m_endDateTimePicker");
			this.m_endDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.m_endDateTimePicker.Name = "m_endDateTimePicker";
			this.m_endDateTimePicker.ShowUpDown = true;
			this.m_endDateTimePicker.ValueChanged += new System.EventHandler(this.endDateTimePicker_ValueChanged);
			// 
			// m_trackBarEnd
			// 
			resources.ApplyResources(this.m_trackBarEnd, "m_trackBarEnd");
			this.m_trackBarEnd.Name = "m_trackBarEnd";
			this.m_trackBarEnd.TickStyle = System.Windows.Forms.TickStyle.None;
			this.m_trackBarEnd.ValueChanged += new System.EventHandler(this.trackBarEnd_ValueChanged);
			// 
			// m_statusPlot1
			// 
			resources.ApplyResources(this.m_statusPlot1, "m_statusPlot1");
			this.m_statusPlot1.EnableUpdates = true;
			this.m_statusPlot1.FullMenu = true;
			this.m_statusPlot1.GridLinesPerMinorTick = false;
			this.m_statusPlot1.GridLineStyle = "NONE";
			this.m_statusPlot1.HoverTimePause = 5000;
			this.m_statusPlot1.HoverTimeStart = 1500;
			this.m_statusPlot1.InitialXml = null;
			this.m_statusPlot1.InWindowForm = true;
			this.m_statusPlot1.MaxPoints = maxPoints;
			this.m_statusPlot1.Name = "m_statusPlot1";
			this.m_statusPlot1.PenDataLine1 = System.Drawing.Color.Blue;
			this.m_statusPlot1.PenDataLine10 = System.Drawing.Color.Blue;
			this.m_statusPlot1.PenDataLine2 = System.Drawing.Color.Blue;
			this.m_statusPlot1.PenDataLine3 = System.Drawing.Color.Blue;
			this.m_statusPlot1.PenDataLine4 = System.Drawing.Color.Blue;
			this.m_statusPlot1.PenDataLine5 = System.Drawing.Color.Blue;
			this.m_statusPlot1.PenDataLine6 = System.Drawing.Color.Blue;
			this.m_statusPlot1.PenDataLine7 = System.Drawing.Color.Blue;
			this.m_statusPlot1.PenDataLine8 = System.Drawing.Color.Blue;
			this.m_statusPlot1.PenDataLine9 = System.Drawing.Color.Blue;
			this.m_statusPlot1.PlotId = null;
			this.m_statusPlot1.PlotImagePath = null;
			this.m_statusPlot1.PlotLabel = "";
			this.m_statusPlot1.PropPage = null;
			this.m_statusPlot1.SampleInterval = 0.001666667F;
			this.m_statusPlot1.SampleIntervalMs = 100;
			this.m_statusPlot1.SelectedGrobId = "";
			this.m_statusPlot1.SessionId = null;
			this.m_statusPlot1.StoreDrawDefInIso = true;
			this.m_statusPlot1.SystemName = null;
			this.m_statusPlot1.UseScrollBars = false;
			this.m_statusPlot1.VisibleChromatogramsXml = "";
			this.m_statusPlot1.WindowMinutes = 10;
			// 
			// fileMenu
			// 
			this.fileMenu.Description = null;
			this.fileMenu.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
            this.menuOpen,
            this.menuCloseAll});
			resources.ApplyResources(this.fileMenu, "fileMenu");
			// 
			// menuOpen
			// 
			this.menuOpen.Description = null;
			resources.ApplyResources(this.menuOpen, "menuOpen");
			this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
			// 
			// menuCloseAll
			// 
			this.menuCloseAll.Description = null;
			resources.ApplyResources(this.menuCloseAll, "menuCloseAll");
			this.menuCloseAll.Click += new System.EventHandler(this.menuCloseAll_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.AllowLayered = true;
			this.mainMenu1.AnimateStyle = Crownwood.DotNetMagic.Menus.Animation.System;
			this.mainMenu1.AnimateTime = 100;
			this.mainMenu1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.mainMenu1.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.mainMenu1.Direction = Crownwood.DotNetMagic.Common.Direction.Horizontal;
			resources.ApplyResources(this.mainMenu1, "mainMenu1");
			this.mainMenu1.HighlightTextColor = System.Drawing.SystemColors.MenuText;
			this.mainMenu1.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
            this.fileMenu});
			this.mainMenu1.Name = "mainMenu1";
			this.mainMenu1.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE;
			this.mainMenu1.TabStop = false;
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.Controls.Add(this.mainMenu1);
			this.Controls.Add(this.m_trackBarEnd);
			this.Controls.Add(this.m_endDateTimePicker);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_startDateTimePicker);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_trackBarStart);
			this.Controls.Add(this.m_statusPlot1);
			this.ForeColor = System.Drawing.Color.Navy;
			this.Name = "MainForm";
			((System.ComponentModel.ISupportInitialize)(this.m_trackBarStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_trackBarEnd)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	
		// 
		// Helper to associate the file extension
		// NB: Probably wont work unless you are running 
		// NB: with Admin rights.
		// 
		public static void
		Associatefile( 	string FILE_EXTENTION_TO_ASSOCIATE,
						string FILE_EXTENTION_DESCRIPTION,				
						string EXE_NAME,
						string EXE_FILE,
						string DEFAULT_OPEN_COMMAND,
						string DEFAULT_ICON,
						string ACTION_NAME )
			{
				// Creates the key EXE_NAME + "_auto_file" under HKEY_CLASSES_ROOT with a
				// description, an icon, an open command and DDE entries, registers the open
				// command under Applications, then maps the extension to that key. CreateSubKey
				// opens a key that already exists, so calling again overwrites the values.
				RegistryKey rkFTA = Registry.ClassesRoot.CreateSubKey( EXE_NAME + "_auto_file\\" );
				rkFTA.SetValue( "", FILE_EXTENTION_DESCRIPTION );
				rkFTA.SetValue( "EditFlags", 0 );
				rkFTA.SetValue( "BrowserFlags", 8 );

				rkFTA = Registry.ClassesRoot.CreateSubKey( EXE_NAME + "_auto_file\\DefaultIcon\\" );
				rkFTA.SetValue( "", DEFAULT_ICON );

				rkFTA = Registry.ClassesRoot.CreateSubKey( EXE_NAME + "_auto_file\\shell\\" );
				rkFTA.SetValue( "", "open" );

				rkFTA = Registry.ClassesRoot.CreateSubKey( EXE_NAME + "_auto_file\\shell\\open\\" );
				rkFTA.SetValue( "", ACTION_NAME );

				rkFTA = Registry.ClassesRoot.CreateSubKey( EXE_NAME + "_auto_file\\shell\\open\\command\\" );
				rkFTA.SetValue( "", DEFAULT_OPEN_COMMAND );

				rkFTA = Registry.ClassesRoot.CreateSubKey( EXE_NAME + "_auto_file\\shell\\open\\ddeexec\\Application\\" );
				rkFTA.SetValue( "", EXE_NAME );

				rkFTA = Registry.ClassesRoot.CreateSubKey( EXE_NAME + "_auto_file\\shell\\open\\ddeexec\\Topic\\" );
				rkFTA.SetValue( "", "system" );

				RegistryKey rkApp = Registry.ClassesRoot.CreateSubKey( "Applications\\" + EXE_FILE + "\\shell\\open\\command\\" );
				rkApp.SetValue( "",  DEFAULT_OPEN_COMMAND );


				// The extension is pointed at the ProgID only after that ProgID's keys have been
				// written.
				RegistryKey rk = Registry.ClassesRoot.CreateSubKey( FILE_EXTENTION_TO_ASSOCIATE );
 				rk.SetValue("", EXE_NAME + "_auto_file" );

			}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			// Subscribed first so that resource classes in every assembly loaded from here on get
			// initialized. Assemblies already loaded (under Mono, all those this exe references) raise
			// no event, so they go through the same handler here.
			Thread.GetDomain().AssemblyLoad += new AssemblyLoadEventHandler(AcquityServer_AssemblyLoad);
			foreach (Assembly loaded in Thread.GetDomain().GetAssemblies())
				AcquityServer_AssemblyLoad(null, new AssemblyLoadEventArgs(loaded));

			// Set path etc ...
			Utilities.DemandLoad();

			// Runs after resource initialization and DemandLoad, so Resources.GetString works
			// inside the form.
			Application.Run(new MainForm(args));
		}

		private void menuOpen_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openDlg = new OpenFileDialog();
			openDlg.Filter = Resources.GetString("PlotViewer_FileFilter");
			openDlg.FilterIndex = 1;
			if(openDlg.ShowDialog() == DialogResult.OK)
			{
				OpenFile(openDlg.FileName);
			}
		}

		private void OpenFile(string filename)
		{
			try
			{
				m_collator.AddOfflineFile(filename);
				string[] instruments = m_collator.GetInstrumentNames();

				m_start = m_collator.GetEarliestDataTime();
				m_end = m_collator.GetLatestDataTime();

				// Set the minimum and maximum date of the pickers
				m_startDateTimePicker.MinDate = m_endDateTimePicker.MinDate = new DateTime(1900,1,1);
				m_startDateTimePicker.MaxDate = m_endDateTimePicker.MaxDate = new DateTime(9998,12,31);
				// Set the minimum and maximum values of the sliders
				m_trackBarStart.Minimum = m_trackBarEnd.Minimum = 0;
				m_trackBarStart.Maximum = m_trackBarEnd.Maximum = Int32.MaxValue;

				// Set the minimum and maximum values of the pickers
				TimeSpan oneSecond = new TimeSpan(0,0,1);
				m_startDateTimePicker.MinDate = m_start;
				// The start is capped one second before the end, and the end is floored one second
				// after the start. For a log from 10:00:00 to 10:30:00, start allows
				// 10:00:00–10:29:59 and end allows 10:00:01–10:30:00. Setting Value raises the
				// picker handlers, which move the sliders and call LoadData.
				m_startDateTimePicker.MaxDate = m_end - oneSecond;
				m_startDateTimePicker.Value = m_start;
				m_endDateTimePicker.MinDate = m_start + oneSecond;
				m_endDateTimePicker.MaxDate = m_end;
				m_endDateTimePicker.Value = m_end;

				// Make sure the end is always not less than the start
				m_trackBarStart.Minimum = 0;
				m_trackBarEnd.Minimum = 1;
				// Example: a 30-minute log gives an end slider of 1..1800 and a start slider of
				// 0..1799. A log of 30.5 minutes gives windowMinutes 31. The int casts drop
				// fractional seconds.
				TimeSpan logLength = m_end - m_start;
				windowMinutes = (int) Math.Ceiling(logLength.TotalMinutes);

				// Set the maximum values of the sliders
				m_trackBarEnd.Maximum = (int) logLength.TotalSeconds;
				m_trackBarStart.Maximum = (int)logLength.TotalSeconds - 1;

				m_trackBarStart.Value = 0;
				m_trackBarEnd.Value = (int) logLength.TotalSeconds;

				m_bFileOpened = true;
				ResetPlot();
				LoadData();
				EnableControls();
			}
			catch (IOException)
			{
				AcquityMessageBox.Show(
					Resources.GetString("PlotViewer_IOErrorString"),
					Resources.GetString("ErrorCaption"),
					MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
			}
		}

		private void ResetPlot()
		{
			m_statusPlot1.Initialize(m_collator);
		}

		/// <summary>
		/// Loads the plot for the range currently shown in the pickers, unless a plot event is
		/// writing into them.
		/// </summary>
		private void LoadData()
		{
			if(!_disableLoad)
				m_statusPlot1.LoadData(m_startDateTimePicker.Value, m_endDateTimePicker.Value);
		}

		private void trackBarEnd_ValueChanged(object sender, System.EventArgs e)
		{
			// Need to update end picker
			TimeSpan diff = new TimeSpan(0,0,0,m_trackBarEnd.Value);
			// A slider value of 90 gives m_start + 1:30. The picker handler then sets the slider
			// to the same position, which raises no further change.
			DateTime val = m_start + diff;
			m_endDateTimePicker.Value = val;
		}

		private void trackBarStart_ValueChanged(object sender, System.EventArgs e)
		{
			// Need to update start picker
			TimeSpan diff = new TimeSpan(0,0,0,m_trackBarStart.Value);
			DateTime val = m_start + diff;
			m_startDateTimePicker.Value = val;
		}

		private void startDateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			// Make sure the start date is before the maximum date
			// And that the end is always greater than the start
			TimeSpan oneSecond = new TimeSpan(0,0,1);
			// If the start reaches the end, the end is pushed to start + 1 s, capped at the end
			// MaxDate. Example: start 10:20:00 with end 10:20:00 moves end to 10:20:01.
			DateTime newEndLimit = m_startDateTimePicker.Value + oneSecond;
			if(newEndLimit > m_endDateTimePicker.MaxDate)
				newEndLimit = m_endDateTimePicker.MaxDate;
			if(newEndLimit > m_endDateTimePicker.Value)
				m_endDateTimePicker.Value = newEndLimit;

			// Need to update start slider
			TimeSpan diff = m_startDateTimePicker.Value - m_start;
			// The position is clamped because picker time can fall outside the slider range, for
			// example up to a second of truncation at either end.
			int pos = (int)diff.TotalSeconds;
			if(pos < m_trackBarStart.Minimum)
				pos = m_trackBarStart.Minimum;
			if(pos > m_trackBarStart.Maximum)
				pos = m_trackBarStart.Maximum;
			m_trackBarStart.Value = pos;

			LoadData();
		}

		private void endDateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			// Make sure the start date is before the maximum date
			// And that the end is always greater than the start
			TimeSpan oneSecond = new TimeSpan(0,0,1);
			// Mirror of the start handler: if the end drops to or below the start, the start is
			// pulled to end − 1 s, floored at the start MinDate.
			DateTime newStartLimit = m_endDateTimePicker.Value - oneSecond;
			if(newStartLimit < m_startDateTimePicker.MinDate)
				newStartLimit = m_startDateTimePicker.MinDate;
			if(newStartLimit < m_startDateTimePicker.Value)
				m_startDateTimePicker.Value = newStartLimit;

			// Need to update end slider
			TimeSpan diff = m_endDateTimePicker.Value - m_start;
			int pos = (int)diff.TotalSeconds;
			if(pos < m_trackBarEnd.Minimum)
				pos = m_trackBarEnd.Minimum;
			if(pos > m_trackBarEnd.Maximum)
				pos = m_trackBarEnd.Maximum;
			m_trackBarEnd.Value = pos;

			LoadData();
		}

		private void menuCloseAll_Click(object sender, System.EventArgs e)
		{
			CloseAll();
		}

		/// <summary>
		/// Closes every instrument in the collator, clears and repaints the plot, and disables the
		/// controls. m_start, m_end and the control limits keep their last values until the next
		/// open.
		/// </summary>
		private void CloseAll()
		{
			string[] instruments = m_collator.GetInstrumentNames();
			foreach( string s in instruments)
			{
				m_collator.CloseInstrument(s);
			}

			m_statusPlot1.InitializePlot();
			m_statusPlot1.Invalidate();

			m_bFileOpened = false;
			EnableControls();
		}


		/// <summary>
		/// The plot reports a new range and the pickers follow it. A start below MinDate or an end
		/// above MaxDate is clamped to that limit. The finally block clears the flag even if
		/// setting a value throws.
		/// </summary>
		private void m_statusPlot1_DataChanged(object sender, StatusPlot.DataChangedEventArgs e)
		{
			_disableLoad = true;
			try
			{
				if(e.Start >= m_startDateTimePicker.MinDate)
				{
					m_startDateTimePicker.Value = e.Start;
				}
				else
				{
					m_startDateTimePicker.Value = m_startDateTimePicker.MinDate;
				}
				if(e.End <= m_endDateTimePicker.MaxDate)
				{
					m_endDateTimePicker.Value = e.End;
				}
				else
				{
					m_endDateTimePicker.Value = m_endDateTimePicker.MaxDate;
				}
			}
			finally
			{
				_disableLoad = false;
			}
		}

		/// <summary>
		/// Sliders jump to their extremes with reloads suppressed, so the whole range is loaded
		/// once, by the single LoadData after the flag is cleared.
		/// </summary>
		private void m_statusPlot1_FullViewEvent(object sender, EventArgs e)
		{
			_disableLoad = true;
			try
			{
				m_trackBarEnd.Value = m_trackBarEnd.Maximum;
				m_trackBarStart.Value = m_trackBarStart.Minimum;
			}
			finally
			{
				_disableLoad = false;
			}
			LoadData();
		}

		/// <summary>
		/// Each type in the assembly that directly carries InitializeResourcesAttribute gets its
		/// static Initialize(Assembly) invoked by reflection with a null target. The Resources
		/// class of this assembly is one such type.
		/// </summary>
		static void AcquityServer_AssemblyLoad(Object sender, AssemblyLoadEventArgs args)
		{
			// Get a pointer to the assembly
			Assembly   Assy   = args.LoadedAssembly;

			// Check for resource initializer classes defined in the assembly
			AcquityResources   Resource    = new AcquityResources();
			foreach (Type  Type  in Assy.GetTypes())
			{   
				if (Type.IsDefined(typeof(InitializeResourcesAttribute), false ))
				{   
					// Found one - evaluate its Initialize method
					Object[]   Args   = { Assy };
					Type.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, null, Args);
				}
			}
		}
	}
}
