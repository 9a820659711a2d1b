/*
 * Shows the counter controls of every instrument form manager held by the parent form, refreshes
 * them on a polling thread while the form is active, and prints them. The parent-taking
 * constructor builds the menu, toolbar and RealtimeThread. Load then stacks each manager's counter
 * panels down panel2, and the polling handler walks the same list calling UpdateControl. Activated
 * and Deactivate switch polling on and off and swap the F1 help context. print_Click reads the
 * same counters again to build a print document, marking any value over its threshold.
 */
namespace ElveZa
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Windows.Forms;
    using Crownwood.DotNetMagic.Common;
    using Crownwood.DotNetMagic.Docking;
    using Crownwood.DotNetMagic.Menus;
    using Crownwood.DotNetMagic.Controls;
    using Crownwood.DotNetMagic.Forms;

    public class CountersForm : System.Windows.Forms.Form
    {
        private enum CounterType 
        { 
            PumpedVolume, 
            AutosamplerCycles, 
            LampLife, 
            ColumnUsage 
        };

        private System.Windows.Forms.ProgressBar progressBar3;
        private System.Windows.Forms.ProgressBar progressBar4;
        private ConsolePanel panel1;

        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
        private ConsoleLabel consoleLabel1;
        private RealtimeThread realtimeThread;
        private ElveZa.Remote.IRemote iRemote = Globals.s_IRemote;
        /// <summary>
        /// filename and keyword hold the help ID that was active before this form took focus.
        /// Activated saves it and Deactivate restores it.
        /// </summary>
        private string filename;
        private string keyword;
        private System.Windows.Forms.Panel panel2;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;

        /// <summary>
        /// Only the constructor taking a parent sets this field and realtimeThread. Load,
        /// print_Click, the polling handler and Activated all dereference them.
        /// </summary>
        private IParentForm iParentForm;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        public ConsoleToolBar toolbar = null;
        ArrayList panels = new ArrayList();

        /// <summary>
        /// Parameterless constructor for designer use; any failure in InitializeComponent is logged
        /// rather than thrown.
        /// </summary>
        public CountersForm()
        {
            try
            {
                //
                // Required for Windows Forms Designer support
                //
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        public CountersForm(System.Windows.Forms.Form parent)
        {
            try
            {
                InitializeComponent();

                // Throws InvalidCastException if the parent does not implement IParentForm. The
                // catch below only logs it, so the menu, toolbar and realtimeThread stay unset.
                iParentForm = (IParentForm)parent;
                // 
                // menu 
                //
                topMenu = AddMenu();

                // 
                // tool bar
                //
                toolbar = AddToolbar();

                //
                // set up child panels
                //
                this.Size = new System.Drawing.Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);

                //
                // global styles
                //
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Transparent);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Transparent);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.Menu);
                
                //
                // create realtime thread
                //
                realtimeThread = new ElveZa.RealtimeThread(this);
                // Polls every 5000 ms. Whether a poll runs depends on EnableUpdates, which the
                // Activated and Deactivate handlers toggle.
                realtimeThread.PollingIntervalMs = 5000;
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the menu and toolbar are children in
            // Controls and go with the form.
            if(disposing)
            {
                if(components != null)
                     components.Dispose();
            }
            base.Dispose(disposing);
        }
            
        private void InitializeComponent()
        {
            ComponentResourceManager resources
                = new ComponentResourceManager(typeof(CountersForm));
            this.progressBar3 = new System.Windows.Forms.ProgressBar();
            this.progressBar4 = new System.Windows.Forms.ProgressBar();
            this.panel1 = new ElveZa.ConsolePanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar3
            // 
            this.progressBar3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.progressBar3, "progressBar3");
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.TabIndex = 0;
            // 
            // progressBar4
            // 
            this.progressBar4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.progressBar4, "progressBar4");
            this.progressBar4.Name = "progressBar4";
            this.progressBar4.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left;
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.panel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dialog4;
            this.panel1.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.consoleLabel1);
            this.panel1.Exclusive = false;
            this.panel1.Font = new System.Drawing.Font("Courier New", 12F);
            this.panel1.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Offline = false;
            this.panel1.RoundedCorners = true;
            this.panel1.TabIndex = 76;
            // 
            // panel2
            // 
            this.panel2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left;
            this.panel2.AutoScroll = true;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.TabIndex = 79;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dialog4;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Dialog2;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 78;
            this.consoleLabel1.WordWrap = false;
            // 
            // CountersForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "CountersForm";
            this.Deactivate += new System.EventHandler(this.CountersForm_Deactivate);
            this.Activated += new System.EventHandler(this.CountersForm_Activated);
            this.Load += new System.EventHandler(this.CountersForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            this.ResumeLayout(false);

        }
        void menuItem9_Click(object sender, System.EventArgs e)
        {
            AddLogEntry f = new AddLogEntry();
            f.ShowDialog();
           
        }

        /// <summary>
        /// Lays out every counter panel in one vertical column inside panel2, in the order of the
        /// parent's instrument form list.
        /// </summary>
        private void CountersForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                //
                // initialize position of 1st counter
                //
                System.Drawing.Point pos = new System.Drawing.Point(0, 32);
                // Vertical gap in pixels between counters. With counters 40 and 50 pixels high,
                // the first sits at y 32, the second at 82 and a third at 142.
                int d = 10;
        
                //
                // add panel with counters to form
                //
                int j = 0;
                // Point is a struct, so advancing counterPos leaves pos at x 0, y 32. The
                // ShortMode width below uses pos.X.
                System.Drawing.Point counterPos = pos;

                // Iterates by index with GetByIndex so each manager is taken in the list's own
                // order.
                for (int i = 0; i < iParentForm.InstrumentFormList.Keys.Count; i++)
                {
                    if (j > panels.Count)
                        return;

                    IFormManager ifm = (IFormManager)iParentForm.InstrumentFormList.GetByIndex(i);
            
                    if (ifm.CounterControls != null)
                    {
                        foreach (ICounterControl counterControl in ifm.CounterControls)
                        {
                            Trace.WriteLine(String.Format("adding {0} at {1},{2}", 
                                counterControl.GetType().ToString(), counterPos.X, counterPos.Y));

                            // Work around the case where the list of panels doesn't agree with the list of CounterControls.  This happens because 
                            // of the startup DS which re-uses an IFormManager.
                            try
                            {
                                // Gives the counter the panel width less a 30 pixel margin, e.g. a
                                // 400 pixel panel2 yields 370.
                                counterControl.ShortMode(panel2.Width - pos.X - 30);
                            }
                            catch (Exception)
                            {
                            }
                            // Refreshes the value before the panel is placed, so the first view is
                            // current before any poll runs.
                            counterControl.UpdateControl();
                            UserControl counterControlPanel = counterControl.CounterControl;
                            counterControlPanel.Location = counterPos;
                            panel2.Controls.Add(counterControlPanel);
                            // Moves the next counter below this one by its height plus the gap.
                            counterPos.Y += counterControlPanel.Height + d;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "CountersForm_Load");
            }
        }

        // 
        // AddMenu
        //
        public Crownwood.DotNetMagic.Menus.MenuControl AddMenu()
        {

            // Create the menu control
            Crownwood.DotNetMagic.Menus.MenuControl menu = Globals.CreateMenu();

            // create control menu choice
            Crownwood.DotNetMagic.Menus.MenuCommand dummyMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuControl"));
            // Placeholder menu kept for a consistent menu layout; it is disabled right after being
            // added.
            menu.MenuCommands.Add(dummyMenu);
            dummyMenu.Enabled = false;

            // create configure menu choice
            Crownwood.DotNetMagic.Menus.MenuCommand configureMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuConfigure"));
            menu.MenuCommands.Add(configureMenu);
            configureMenu.Enabled = false;

            // create maintain menu choice
            Crownwood.DotNetMagic.Menus.MenuCommand maintainMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuMaintain"));
            menu.MenuCommands.Add(maintainMenu);
            Crownwood.DotNetMagic.Menus.MenuCommand addLogMenu;
            // Opens the modal AddLogEntry dialog through addLogMenu_Click.
            addLogMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuCreateLogEntry"), new System.EventHandler(this.addLogMenu_Click));
            maintainMenu.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] { addLogMenu });

            // create Troubleshoot menu choice
            Crownwood.DotNetMagic.Menus.MenuCommand troubleshootMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuTroubleshoot"));
            menu.MenuCommands.Add(troubleshootMenu);
            // Globals fills the troubleshoot menu with its shared service items.
            Globals.AddServiceMenuItems(troubleshootMenu);

            // create help menu choice
            Globals.AddHelpMenu(menu);

            // The menu must be added to Controls to be shown on the borderless form.
            this.Controls.Add(menu);
            return menu;
        }
        private void about_Click(object sender, System.EventArgs e)
        {
            AboutForm about = new AboutForm();
            about.ShowDialog();

        }

        // 
        // AddToolbar
        //
        public ConsoleToolBar AddToolbar()
        {
            ConsoleToolBar tempToolBar = null;

            //
            // create new tool bar instance
            //
            if (SystemParameters.ToBool("IsTalrelorConsole"))
            {
                // With the IsTalrelorConsole parameter set, only Print is offered; otherwise
                // Screenshot and Exit are added.
                tempToolBar = new ConsoleToolBar(
                    this.Size,
                    new ConsoleToolBar.ToolButton[] { ConsoleToolBar.ToolButton.Print });
            }
            else
            {
                tempToolBar = new ConsoleToolBar(
                    this.Size,
                    new ConsoleToolBar.ToolButton[] { ConsoleToolBar.ToolButton.Print,
                    ConsoleToolBar.ToolButton.Screenshot,
                    ConsoleToolBar.ToolButton.Exit });
            }
            // Keeps the toolbar's own width but stretches it to the form's full height.
            tempToolBar.Size = new System.Drawing.Size(tempToolBar.Width, this.Height);

            this.Controls.Add(tempToolBar);

            //
            // set delegates
            //
            tempToolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.Exit, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            // Exit goes to the shared Globals home handler, while Print is handled by this form.
            tempToolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.Print, new ConsoleToolBar.ToolButtonDelegate(this.print_Click));
            return tempToolBar;
        }

        /// <summary>
        /// The family string is used as given, while the size and style strings are resolved
        /// through ConsoleFontDef.
        /// </summary>
        private Font CreatePrinterFont(string familyRes, string sizeRes, string styleRes)
        {
            float size = ConsoleFontDef.GetFontSize(sizeRes);
            FontStyle fstyle = ConsoleFontDef.GetFontStyle(styleRes);
            return new Font(familyRes, size, fstyle);
        }

        private void print_Click(object sender, System.EventArgs e)
        {
            AcquityPrintDocument acquityDoc = new AcquityPrintDocument(Resources.GetString("Counters_PrintTitle"));

            // Use a style for the counters.  We'll need some work to support variable fonts,
            // since we can have both control and instrument counters in the same set.
            Font counterFont = CreatePrinterFont(
                Resources.GetString("FontFamily"),
                Resources.GetString("LogViewer_DescFontSize"),
                Resources.GetString("FontStyle") );
            // Same family as the counter font but with the warning style, used only for lines
            // whose threshold is exceeded.
            Font thresholdFont = CreatePrinterFont(
                Resources.GetString("FontFamily"),
                Resources.GetString("FontSize"),
                Resources.GetString("PrintCounters_WarningFont") );

            // Walks the same managers as Load, so the printout lists counters in the same set.
            foreach (FormKey key in iParentForm.InstrumentFormList.Keys)
            {
                IFormManager ifm = (IFormManager)iParentForm.InstrumentFormList[key];
                
                if (ifm.CounterControls != null)
                {
                    foreach (ICounterControl control in ifm.CounterControls)
                    {
                        // Space between counters
                        acquityDoc.AddText( "\r\n" );

                        // Counter name
                        acquityDoc.AddText( String.Format("{0}: ", control.Caption), counterFont );

                        // Value and Unit
                        int decimalPlaces = control.InnerControl.DecimalPlaces;
                        // Builds a fixed-point format from the inner control's decimal places,
                        // e.g. 2 gives "F2".
                        string format = String.Format("F{0}", decimalPlaces);
                        // With "F2", a value of 1234.567 prints as "1234.57" under the culture
                        // from AcquityResources.NumericFormat.
                        string counterValue = control.CounterValue.ToString( format, AcquityResources.NumericFormat);

                        // The value is already text, so only the units fill {0}, e.g. "1234.57 mL
                        // ".
                        string text = String.Format( counterValue + " {0} ", control.Units );
                        // A threshold of zero or less means none is set; only a value strictly
                        // above it is flagged.
                        if ( control.Threshold > 0 && control.CounterValue > control.Threshold )
                        {
                            string threshold = control.Threshold.ToString( format, AcquityResources.NumericFormat );
                            // Swaps the resource's {0} for a "{0:Fn}" placeholder. The next line
                            // fills it with the threshold string formatted above; a string ignores
                            // the Fn specifier, so its digits are unchanged.
                            string thresholdText = String.Format( Resources.GetString("PrintCounters_ThresholdExceeded"), "{0:" + format + "}" );
                            acquityDoc.AddText( text + String.Format( thresholdText, threshold ), thresholdFont );
                        }
                        else
                        {
                            acquityDoc.AddText( text );
                        }
                    }
                }
            }
            // Printing happens only when the user confirms, using the printer they chose.
            PrintDialog dlg = new PrintDialog();
            dlg.Document = acquityDoc;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                acquityDoc.PrinterSettings = dlg.PrinterSettings;
                acquityDoc.Print();
            }
        }

        /// <summary>
        /// Polling handler: refreshes every counter of every manager. Unlike Load, it skips null
        /// entries in a manager's counter list.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            //
            // update all counters
            //
            for (int i = 0; i < iParentForm.InstrumentFormList.Keys.Count; i++)
            {
                IFormManager ifm = (IFormManager)iParentForm.InstrumentFormList.GetByIndex(i);
        
                if (ifm.CounterControls != null)
                {
                    foreach (ICounterControl counterControl in ifm.CounterControls)
                    {
                        if (counterControl != null)
                            counterControl.UpdateControl();
                    }
                }
            }
            // The out parameter must be assigned; no status is passed back.
            statusObject = null;
        }

        private void CountersForm_Activated(object sender, System.EventArgs e)
        {
            // Polling runs only while this form is active. The current help ID is saved before
            // this form's help context replaces it.
            realtimeThread.EnableUpdates = true;
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetContextID(this, "HelpID_CountersForm");
        }

        private void CountersForm_Deactivate(object sender, System.EventArgs e)
        {
            // Stops polling while another form is in front and restores the help ID saved on
            // activation.
            realtimeThread.EnableUpdates = false;
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }
        /// <summary>
        /// Public click handler for the Create Log Entry menu item; shows AddLogEntry modally.
        /// </summary>
        public void addLogMenu_Click(object sender, System.EventArgs e)
        {
            AddLogEntry f = new AddLogEntry();
            f.ShowDialog();
        }



    }
}
