/*
 * Hosts a `StatusPlot` of instrument data in a borderless window, together with a menu and a side
 * toolbar. The `IRemote` constructor builds the menu and toolbar, applies the console styles, and
 * hooks a `RealtimeThread`. The first activation initializes the plot with every instrument that
 * has a non-empty name plus the global pressure units. Later activations only refresh the pressure
 * conversion. Each activation turns on updates for both the plot and the thread and sets this
 * form's help context; deactivation turns them off and restores the previous help ID. Toolbar
 * buttons toggle live updating, reset or pop the zoom, and print, and `SetupPlotButtons` and
 * `plotsFormPlot_ZoomChanged` keep the button images and enabled states in step with the plot.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Common;

using ElveZa.Remote;
using ElveZa.TalriLia;

namespace ElveZa
{
	public class PlotsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created with this form as its argument. Its display event refreshes the live-update
		/// button, and `Dispose` turns it off and unhooks it.
		/// </summary>
		private RealtimeThread realtimeThread;

		private Crownwood.DotNetMagic.Menus.MenuControl topMenu;

		// Remote interface
		private IRemote remote;
		private StatusPlot plotsFormPlot;

		/// <summary>
		/// Stays null until the `IRemote` constructor runs, and `SetupPlotButtons` and
		/// `plotsFormPlot_ZoomChanged` use it without a check.
		/// </summary>
		public  ConsoleToolBar toolbar=null;

		private ElveZa.Remote.IInstrumentBase[] iInstrumentBases;

		// F1 help related variables
		private string filename;
		private string keyword;

		/// <summary>
		/// Guards the one-time plot initialization in `PlotsForm_Activated`.
		/// </summary>
		private bool initialized = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Runs only `InitializeComponent`; the menu, toolbar, remote and realtime thread are set
		/// up only by the `IRemote` constructor.
		/// </summary>
		public PlotsForm()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException( ex );
			}
		}

		public PlotsForm( IRemote remoteIn ) 
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Must follow `InitializeComponent`, because the menu commands bind to methods of
				// `plotsFormPlot`. `AddToolbar` runs before `Size` is set on the next line, so the
				// toolbar height comes from the form's designer and resource size.
				topMenu = AddMenu();
				toolbar=AddToolbar(this);
				Size=new System.Drawing.Size( ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen );

				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.HeaderBackground);
				ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.HeaderBackground);
				
				ConsoleStyles.ChangeFont(topMenu, FontStyleType.HeaderFont);
				ConsoleStyles.ChangeFont(plotsFormPlot, FontStyleType.HeaderFont);

				remote = remoteIn;
				// The instrument list comes from `Globals.s_IRemote`, not from `remoteIn`;
				// `remoteIn` is only handed to the plot's `Initialize`.
				iInstrumentBases = Globals.s_IRemote.RemoteInterfaces;
				
				realtimeThread = new RealtimeThread( this );
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException( ex );
			}
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// The thread may be null if the other constructor was used or construction failed.
				// Its updates are stopped and both handlers removed before the base dispose, so it
				// cannot call back into a disposed form. Removing with a new delegate works
				// because delegates compare equal by target and method.
				if( realtimeThread != null )
				{
					realtimeThread.EnableUpdates = false;
					realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
					realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				}

				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				// Any exception here, including one from the base dispose, is logged and not
				// rethrown.
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				TraceLog.WriteException( ex );
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotsForm));
			this.plotsFormPlot = new ElveZa.StatusPlot();
			this.SuspendLayout();
			// 
			// plotsFormPlot
			// 
			resources.ApplyResources(this.plotsFormPlot, "plotsFormPlot");
			this.plotsFormPlot.EnableUpdates = true;
			this.plotsFormPlot.FullMenu = true;
			this.plotsFormPlot.GridLinesPerMinorTick = false;
			this.plotsFormPlot.GridLineStyle = "NONE";
			this.plotsFormPlot.HoverTimePause = 5000;
			this.plotsFormPlot.HoverTimeStart = 1500;
			this.plotsFormPlot.InitialXml = null;
			this.plotsFormPlot.InWindowForm = true;
			this.plotsFormPlot.MaxPoints = 2000;
			this.plotsFormPlot.Name = "plotsFormPlot";
			this.plotsFormPlot.PenDataLine1 = System.Drawing.Color.Blue;
			this.plotsFormPlot.PenDataLine10 = System.Drawing.Color.Blue;
			this.plotsFormPlot.PenDataLine2 = System.Drawing.Color.Blue;
			this.plotsFormPlot.PenDataLine3 = System.Drawing.Color.Blue;
			this.plotsFormPlot.PenDataLine4 = System.Drawing.Color.Blue;
			this.plotsFormPlot.PenDataLine5 = System.Drawing.Color.Blue;
			this.plotsFormPlot.PenDataLine6 = System.Drawing.Color.Blue;
			this.plotsFormPlot.PenDataLine7 = System.Drawing.Color.Blue;
			this.plotsFormPlot.PenDataLine8 = System.Drawing.Color.Blue;
			this.plotsFormPlot.PenDataLine9 = System.Drawing.Color.Blue;
			this.plotsFormPlot.PlotId = null;
			this.plotsFormPlot.PlotImagePath = null;
			this.plotsFormPlot.PlotLabel = "";
			this.plotsFormPlot.PropPage = null;
			this.plotsFormPlot.SampleInterval = 0.001666667F;
			this.plotsFormPlot.SampleIntervalMs = 100;
			this.plotsFormPlot.SelectedGrobId = "";
			this.plotsFormPlot.SessionId = null;
			this.plotsFormPlot.StoreDrawDefInIso = true;
			this.plotsFormPlot.SystemName = null;
			this.plotsFormPlot.UseScrollBars = false;
			this.plotsFormPlot.VisibleChromatogramsXml = "";
			this.plotsFormPlot.WindowMinutes = 10;
			this.plotsFormPlot.Load += new System.EventHandler(this.plot_Load);
			// 
			// PlotsForm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.plotsFormPlot);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimizeBox = false;
			this.Name = "PlotsForm";
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.PlotsForm_Deactivate);
			this.Activated += new System.EventHandler(this.PlotsForm_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handler Methods

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			AddLogEntry addLogForm = new AddLogEntry();
			addLogForm.ShowDialog();
		}

		private void PlotsForm_Activated(object sender, System.EventArgs e)
		{
			if( !initialized )
			{
				initialized = true;

				// Create a collection of inlets
				System.Collections.ArrayList instNames = new System.Collections.ArrayList(3);

				// Instruments with an empty name are skipped. The capacity of 3 is only an initial
				// size and grows as needed.
				foreach( ElveZa.Remote.IInstrumentBase iInstrumentBase in iInstrumentBases )
				{
					if( iInstrumentBase.Name.Length != 0 )
					instNames.Add( iInstrumentBase.Name );
				}
                // The designer sets `FullMenu` to true; it is switched off before `Initialize`
                // runs.
                plotsFormPlot.FullMenu = false;
				plotsFormPlot.Initialize(remote, (string[])instNames.ToArray( typeof(string) ),
                    Globals.PressureUnits, Globals.PressureConversionFactor);

                // The zoom and update-enable handlers are attached only after `Initialize`. The
                // direct call below then sets the starting state of the zoom buttons: with
                // `ZoomDepth` at 0, both are disabled.
                plotsFormPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(plotsFormPlot_ZoomChanged);
                plotsFormPlot.UpdateEnableChanged += new StatusPlot.UpdateEnableChangedEventHandler(plotsFormPlot_UpdateEnableChanged);

				plotsFormPlot_ZoomChanged(plotsFormPlot, EventArgs.Empty);
			}
			else
			{
                // Later activations pick up any change made to the global pressure units while the
                // form was inactive.
                plotsFormPlot.SetPressureConversion(Globals.PressureUnits, Globals.PressureConversionFactor);
			}

			// Allow updating of the plot
			plotsFormPlot.EnableUpdates = true;

			realtimeThread.EnableUpdates = true;
			// Set the HelpFilter
			F1HelpFilter.GetHelpID( ref filename, ref keyword );
			F1HelpFilter.SetContextID( this, "HelpID_PlotsForm" );
		}

		private void PlotsForm_Deactivate(object sender, System.EventArgs e)
		{
			// Stop updating the plot when form is deactivated
			plotsFormPlot.EnableUpdates = false;

			realtimeThread.EnableUpdates = false;
			F1HelpFilter.SetPreviousHelpID( filename, keyword );
		}

		private void plot_Load(object sender, System.EventArgs e)
		{
		}

		public MenuControl AddMenu()
		{
			MenuControl Menu=Globals.CreateMenu();

			// Standard Menu
			MenuCommand mnuMenuControl = new MenuCommand(Resources.GetString("LogViewer_MenuControl"));
			Menu.MenuCommands.Add(mnuMenuControl);

			// The first top-level menu is shown but cannot be used.
			mnuMenuControl.Enabled=false;

			// Configure menu
			MenuCommand mnuConfigure = new MenuCommand(Resources.GetString("LogViewer_MenuConfigure"));
			// The plot-properties command below calls `plotsFormPlot.MenuClickPlotProperties`, so
			// the plot must already exist when this method runs.
			Menu.MenuCommands.Add(mnuConfigure);

			// Plot properties

			mnuConfigure.MenuCommands.AddRange( new MenuCommand[] {
                new MenuCommand(Resources.GetString("Plots_MenuPlotProperties"),
				new System.EventHandler(plotsFormPlot.MenuClickPlotProperties))} );

			// Maintain menu
			MenuCommand mnuMaintain = new MenuCommand(Resources.GetString("LogViewer_MenuMaintain"));
			Menu.MenuCommands.Add(mnuMaintain);

			MenuCommand mnuAddLogEntry;
			mnuMaintain.MenuCommands.AddRange( new MenuCommand[] {
											mnuAddLogEntry = new MenuCommand(Resources.GetString("LogViewer_MenuCreateLogEntry"),
											new System.EventHandler(addLogMenu_Click))
										} );

            MenuCommand mnuTroubleshoot = new MenuCommand(Resources.GetString("MenuTroubleshoot"));
			Menu.MenuCommands.Add( mnuTroubleshoot );

            MenuCommand mnuSavePlot, mnuPrintPlot;
			mnuTroubleshoot.MenuCommands.AddRange( new MenuCommand[] {
										mnuSavePlot=new MenuCommand(Resources.GetString("Plots_MenuSavePlot"),
										new System.EventHandler(plotsFormPlot.MenuClickSaveAs)),
										mnuPrintPlot=new MenuCommand(Resources.GetString("Plots_MenuPrintPlot"),
										new System.EventHandler(print_Click)),
										new MenuCommand("-")
									} );
			Globals.AddServiceMenuItems(mnuTroubleshoot);
			Globals.AddHelpMenu(Menu);
			this.Controls.Add(Menu);
			return Menu;
		}

		/// <summary>
		/// Adds a toolbar to f. The height is taken from this form, not from f. The Return Home
		/// button is offered only when IsTalrelorConsole is false. Its delegate is still set in
		/// both cases.
		/// </summary>
		public ConsoleToolBar AddToolbar( Form f)
		{
			ConsoleToolBar toolbar;
			
			if( SystemParameters.ToBool( "IsTalrelorConsole" ) )
			{
                toolbar =new ConsoleToolBar( Size, new ConsoleToolBar.ToolButton[]{
				ConsoleToolBar.ToolButton.ButtonPrint,
				ConsoleToolBar.ToolButton.ButtonAbout,
				ConsoleToolBar.ToolButton.ButtonRealtimeStart,
				ConsoleToolBar.ToolButton.ButtonFullView,
				ConsoleToolBar.ToolButton.ButtonZoomOut});
			}
			else
			{
                toolbar = new ConsoleToolBar( Size, new ConsoleToolBar.ToolButton[]{
                ConsoleToolBar.ToolButton.ButtonPrint,
				ConsoleToolBar.ToolButton.ButtonReturnHome,
				ConsoleToolBar.ToolButton.ButtonAbout,
				ConsoleToolBar.ToolButton.ButtonRealtimeStart,
				ConsoleToolBar.ToolButton.ButtonFullView,
				ConsoleToolBar.ToolButton.ButtonZoomOut});
			}

			// Keeps the toolbar's own width but takes its height from this form's `Height`,
			// whichever form `f` it is added to.
			toolbar.Size=new System.Drawing.Size( toolbar.Width, this.Height );
			f.Controls.Add(toolbar);

            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ButtonReturnHome,
                new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));

            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ButtonRealtimeStart,
                new ConsoleToolBar.ToolButtonDelegate(realtimeUpdate_Click));

            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ButtonFullView,
                new ConsoleToolBar.ToolButtonDelegate(fullView_Click));

            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ButtonZoomOut,
                new ConsoleToolBar.ToolButtonDelegate(zoomOut_Click));

			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ButtonPrint, new ConsoleToolBar.ToolButtonDelegate(print_Click));

			return toolbar;
		}
		#endregion

		#region Callback Methods

		///////////////////////////
		// Menu Command Callbacks 
		///////////////////////////

		public void addLogMenu_Click(object sender, System.EventArgs e)
		{
			AddLogEntry addLogForm = new AddLogEntry();
			addLogForm.ShowDialog();
		}

		private void realtimeUpdate_Click(object sender, System.EventArgs e)
		{
            // Toggles live updating of the plot. `SetupPlotButtons` then switches the button image
            // to match, and the plot's `UpdateEnableChanged` event may refresh it again.
            plotsFormPlot.EnableUpdates = !plotsFormPlot.EnableUpdates;
            SetupPlotButtons();
		}

		private void fullView_Click(object sender, System.EventArgs e)
		{
			plotsFormPlot.ResetFullView();
			SetupPlotButtons();
		}

		private void zoomOut_Click(object sender, System.EventArgs e)
		{
			// Pops one zoom level. If that raises `ZoomChanged`, the Full View and Zoom Out
			// buttons are re-enabled or disabled to match.
			plotsFormPlot.PopZoom();
			SetupPlotButtons();
		}

		private void print_Click(object sender, System.EventArgs e)
		{
			plotsFormPlot.Print( Resources.GetString("Plots_SystemPlots") );
		}
		#endregion

		#region Private Helper Methods
		private void SetupPlotButtons()
		{
            // Uses image index 1 while the plot is updating and 0 while it is paused.
            toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ButtonRealtimeStart,
                plotsFormPlot.EnableUpdates ? 1 : 0);
		}
		#endregion

		private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			try
			{
                // Each status display from the thread refreshes the live-update button image. A
                // failure is logged so it does not escape the thread's event.
                SetupPlotButtons();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// Always hands the thread a null status object; the try block does nothing.
			statusObject = null;
			try
			{
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void plotsFormPlot_ZoomChanged(object sender, System.EventArgs e)
		{
            // Both buttons are enabled only while the plot is zoomed in. For example, one zoom
            // gives depth 1 and enables them; popping back to 0 disables them.
            toolbar.EnableButton(ConsoleToolBar.ToolButton.ButtonFullView, plotsFormPlot.ZoomDepth > 0);
            toolbar.EnableButton(ConsoleToolBar.ToolButton.ButtonZoomOut, plotsFormPlot.ZoomDepth > 0);
		}

        private void plotsFormPlot_UpdateEnableChanged(object sender, EventArgs e)
        {
            SetupPlotButtons();
        }

	}
}
