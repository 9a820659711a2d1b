/*
 * Shows solvent volume counters for every instrument form the parent holds, and lets the user
 * refresh, print and reset them. The constructor that takes a parent casts it to IParentForm, adds
 * the menu and toolbar, and sets up a RealtimeThread that polls every 2000 ms. Load walks the
 * parent's InstrumentFormList and builds one panel per instrument that has solvent counter
 * controls, putting a single waste control in the separate waste panel. Activated and Deactivate
 * turn polling on and off. Each poll refreshes every control and writes the summed waste volume
 * into the first waste control found. Print and Reset walk the same instrument list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Samples;
using ElveZa.Remote;

namespace ElveZa
{
	public class SolventTrackingForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public so other code can reach the toolbar; it is assigned only by AddToolbar, from the
		/// constructor that takes a parent.
		/// </summary>
		public ConsoleToolBar toolbar = null;
		private ConsolePanel panel1;
		private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
		private ConsoleLabel consoleLabel1;
        private IRemote iRemote = Globals.s_IRemote;

		/// <summary>
		/// Created only in the constructor that takes a parent; it raises updates only while
		/// EnableUpdates is true, which the Activated and Deactivate handlers toggle.
		/// </summary>
		private RealtimeThread realtimeThread;      // real-time updates

		private System.ComponentModel.IContainer components = null;

		// Help Filter for svn revision r3927
		private string filename;
		/// <summary>
		/// Together with filename, holds the help ID that was current before this form was
		/// activated, so Deactivate can restore it.
		/// </summary>
		private string keyword;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private System.Windows.Forms.Button ResetButton;
        private FlowLayoutPanel solventPanel;
        private Panel wastePanel;
        /// <summary>
        /// The parent form cast in the constructor; its InstrumentFormList is the single source of
        /// instruments for Load, polling, printing and resetting.
        /// </summary>
        private IParentForm iParentForm;
		// end Help Filter for svn revision r3927

		protected ConsoleLabel instrumentName;
		
		/// <summary>
		/// Builds only the designer controls: there is no parent, menu, toolbar or polling thread.
		/// </summary>
		public SolventTrackingForm()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so the form can still be shown with only
				// part of its controls built.
				TraceLog.WriteException(ex);
			}
		}

        public SolventTrackingForm(Form parent)
        {
            try
            {
                InitializeComponent();
                // If parent does not implement IParentForm this cast throws, and the catch below
                // logs it, skipping the menu, toolbar and thread setup.
                this.iParentForm = (IParentForm)parent;

                // add menu
                topMenu = AddMenu();

                // AddLogEntry  V3927 changes
                toolbar = AddToolbar();
                
                // background color
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Bright);
                // The menu is restyled after AddMenu has created it and added it to the form, so
                // the order of these calls matters.
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Bright);

                // change font and styles
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.ControlText);
                
                // local timer thread
                realtimeThread = new RealtimeThread(this);
                realtimeThread.PollingIntervalMs = 2000;
                // The handler runs on every poll, but only after Activated has set EnableUpdates.
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Only the designer container is disposed here; other controls are released by
            // base.Dispose through the form's Controls collection.
            if ( disposing )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolventTrackingForm));
            this.panel1 = new ConsolePanel();
            this.wastePanel = new System.Windows.Forms.Panel();
            this.solventPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.consoleLabel1 = new ConsoleLabel();
            this.ResetButton = new System.Windows.Forms.Button();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.instrumentName = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentName)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel1.ConsoleBackStyle = BackgroundStyleType.SolventTracking;
            this.panel1.ConsoleFontStyle = FontStyleType.Normal;
            this.panel1.Controls.Add(this.wastePanel);
            this.panel1.Controls.Add(this.solventPanel);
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
            // wastePanel
            // 
            this.wastePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            resources.ApplyResources(this.wastePanel, "wastePanel");
            this.wastePanel.Name = "wastePanel";
            this.wastePanel.TabIndex = 80;
            // 
            // solventPanel
            // 
            this.solventPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.solventPanel.AutoScroll = true;
            this.solventPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.solventPanel, "solventPanel");
            this.solventPanel.Name = "solventPanel";
            this.solventPanel.TabIndex = 79;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.SolventTracking;
            this.consoleLabel1.ConsoleFontStyle = FontStyleType.ControlHeading;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.CurrentInstrumentCulture;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 78;
            this.consoleLabel1.WordWrap = false;
            // 
            // ResetButton
            // 
            resources.ApplyResources(this.ResetButton, "ResetButton");
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.TabIndex = 0;
            // 
            // instrumentName
            // 
            this.instrumentName.BackColor = System.Drawing.Color.GreenYellow;
            this.instrumentName.ConsoleBackStyle = BackgroundStyleType.None;
            this.instrumentName.ConsoleFontStyle = FontStyleType.Normal;
            this.instrumentName.DecimalPlaces = -1;
            this.instrumentName.Exclusive = false;
            this.instrumentName.Font = new System.Drawing.Font("Courier New", 12F);
            this.instrumentName.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.instrumentName, "instrumentName");
            this.instrumentName.Name = "instrumentName";
            this.instrumentName.NumericFormat = ConsoleLabel.NumericFormatEnum.CurrentInstrumentCulture;
            this.instrumentName.Offline = false;
            this.instrumentName.TabIndex = 0;
            this.instrumentName.WordWrap = false;
            // 
            // SolventTrackingForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(605, 559);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "SolventTrackingForm";
            this.Deactivate += new System.EventHandler(this.SolventTrackingForm_Deactivate);
            this.Load += new System.EventHandler(this.SolventTrackingForm_Load);
            this.Activated += new System.EventHandler(this.SolventTrackingForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instrumentName)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			// Opens the log entry dialog modally; it has the same behaviour as addLogMenu_Click.
			AddLogEntry baseDialog = new AddLogEntry();
			baseDialog.ShowDialog();
		}

		private void SolventTrackingForm_Load(object sender, System.EventArgs e)
		{
            // Builds the display once when the form loads, adding one FlowLayoutPanel to
            // solventPanel for each instrument that implements ISolventTracking and has a non-null
            // SolventCounterControls.
            try
            {
                System.Drawing.Point instrumentLocation = new System.Drawing.Point(0, 32);
                int hSpacing = 10;      // horizontal spacing between controls 
                // sensorLocation and wasteLocation start as copies of (0,32). Point is a struct,
                // so changing one leaves the other unchanged.
                Point sensorLocation = instrumentLocation;  // initialize actual location for sensors
                Point wasteLocation = instrumentLocation;  // initialize actual location for sensors
                // Shared by all instruments, so only the first waste control found across the
                // whole list is placed in wastePanel.
                bool addedWaste = false;
                for (int i = 0; i < iParentForm.InstrumentFormList.Keys.Count; i++)
                {
                    ISolventTracking solventTrackingObject = iParentForm.InstrumentFormList.GetByIndex(i) as ISolventTracking;
                    if (solventTrackingObject != null && solventTrackingObject.SolventCounterControls != null)
                    {
                        // create the instrument panel
                        FlowLayoutPanel instrumentPanel = new FlowLayoutPanel();
                        ConsoleLabel instrumentName = new ConsoleLabel();
                        Button resetAllButton = new Button();

                        // There is a bug in FlowLayoutPanel which causes it to clip the scrollbar unless the
                        // width information is explicitly provided for the FlowLayoutPanel. This may not be the
                        // correct size, but that's OK because we want to be able to set up a scrolling panel.

                        instrumentPanel.Location = new System.Drawing.Point(0, 32);
                        // Sets an explicit size, as the comment above explains, so the scrollbar
                        // is not clipped.
                        instrumentPanel.Size = new System.Drawing.Size(430, 225);
                        instrumentPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                        instrumentPanel.AutoScroll = true;

                        // This cast is unconditional. If the entry is not an IFormManager, the
                        // outer catch ends the whole loop and skips any instruments that remain.
                        IFormManager dictItem = (IFormManager)iParentForm.InstrumentFormList.GetByIndex(i);
                        IInstrumentBase2 instr = dictItem.Instrument as IInstrumentBase2;
                        // Labels the panel with the instrument's RoleID when it is an
                        // IInstrumentBase2 with a non-empty RoleID, and otherwise with its
                        // ProductName.
                        if (instr != null && !string.IsNullOrEmpty(instr.RoleID))
                        {
                            instrumentName.Text = instr.RoleID;
                        }
                        else
                            instrumentName.Text = dictItem.Instrument.ProductName;


                        instrumentName.Size = new System.Drawing.Size(100, 23);
                        InitializeConsoleLabel(instrumentName);

                        resetAllButton.Text = "Reset All";
                        resetAllButton.Size = new System.Drawing.Size(79, 23);
                        // Every Reset All button is wired to ResetButton_Click, which resets the
                        // counters of all instruments, not just the ones in this panel.
                        InitializeResetButton(resetAllButton);

                        // add to the main panel
                        solventPanel.Controls.Add(instrumentPanel);
                        instrumentPanel.Controls.Add(instrumentName);
                        instrumentPanel.Controls.Add(resetAllButton);
                        // The flow break after the button makes the sensors start on a new row
                        // below the name and button.
                        instrumentPanel.SetFlowBreak(resetAllButton, true);

                        // increment for sensor positions
                        sensorLocation.Y += this.instrumentName.Height + 5;
                        // Counts the non-waste sensors added for this instrument. The waste
                        // placement check below uses it.
                        int sensorCount = 0;

                        // add the sensors to the sub-panel
                        foreach (SolventTrackingUserControl monitor in solventTrackingObject.SolventCounterControls)
                        {
                            try
                            {
                                // The control is refreshed before it is placed so that its first
                                // display shows current values.
                                monitor.UpdateControl();
                                System.Windows.Forms.UserControl sensor = monitor.SolventTrackingControl;
                                if (!monitor.IsWaste)
                                {
                                    sensor.Location = sensorLocation;
                                    instrumentPanel.Controls.Add(sensor);

                                    // increment for next sensor position
                                    sensorLocation.X += sensor.Width + hSpacing;
                                    sensorCount++;
                                    System.Diagnostics.Trace.WriteLine(string.Format(
                                        "adding {0} at {1},{2}", monitor.GetType().ToString(),
                                        sensorLocation.X, sensorLocation.Y));

                                }

                                else
                                {
                                    if (!addedWaste)
                                    {
                                        // only displace waste if the other sensors fit in one row
                                        if (sensorCount * (solventTrackingObject.SolventCounterControls.Length-1) > instrumentPanel.Width)
                                            wasteLocation.Y -= 23;

                                        sensor.Location = wasteLocation;
                                        wastePanel.Controls.Add(sensor);
                                        System.Diagnostics.Trace.WriteLine(string.Format(
                                            "adding {0} at {1},{2}", monitor.GetType().ToString(),
                                            wasteLocation.X, wasteLocation.Y));

                                        // Waste controls from later instruments are never shown,
                                        // but the realtime handler still adds them into the total.
                                        addedWaste = true;
                                    }
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception stops building the remaining instruments and is logged with
                // the handler name as context.
                TraceLog.WriteException(ex, "SolventTrackingForm_Load");
            }
		}

        private void InitializeConsoleLabel(ConsoleLabel instrumentName)
        {
            // Uses the same heading style as the designer's consoleLabel1, with a left margin of
            // 10 inside the flow panel.
            instrumentName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            instrumentName.ConsoleBackStyle = BackgroundStyleType.SolventTracking;
            instrumentName.ConsoleFontStyle = FontStyleType.ControlHeading;
            instrumentName.DecimalPlaces = -1;
            instrumentName.Exclusive = false;
            instrumentName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            instrumentName.ForeColor = System.Drawing.Color.SlateGray;
            instrumentName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            instrumentName.Margin = new System.Windows.Forms.Padding(10, 2, 3, 0);
            instrumentName.Name = "instrumentName";
            instrumentName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.CurrentInstrumentCulture;
            instrumentName.Offline = false;
            instrumentName.TabIndex = 137;
            instrumentName.WordWrap = false;
        }

        private void InitializeResetButton(Button resetAllButton)
        {
            resetAllButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            resetAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resetAllButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resetAllButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            // The 200 px left margin pushes the button to the right of the name label in the flow
            // layout.
            resetAllButton.Margin = new System.Windows.Forms.Padding(200, 0, 0, 0);
            resetAllButton.Name = "ResetAllButton";
            resetAllButton.TabIndex = 81;
            resetAllButton.Click += new System.EventHandler(ResetButton_Click);
        }


 

		#region Create menus

		public Crownwood.DotNetMagic.Menus.MenuControl AddMenu()
		{
			// The first two top-level items are added disabled. Maintain holds the create log
			// entry command, Troubleshoot gets the global service items, and the help menu is
			// appended last.
			Crownwood.DotNetMagic.Menus.MenuControl menuControl = Globals.CreateMenu();
			Crownwood.DotNetMagic.Menus.MenuCommand menuItem2 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuControl"));
			menuControl.MenuCommands.Add(menuItem2);
			menuItem2.Enabled = false;

			Crownwood.DotNetMagic.Menus.MenuCommand menuItem3 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuConfigure"));
			menuControl.MenuCommands.Add(menuItem3);
			menuItem3.Enabled = false;

			Crownwood.DotNetMagic.Menus.MenuCommand menuItem5 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuMaintain"));
			menuControl.MenuCommands.Add(menuItem5);
			menuItem5.MenuCommands.AddRange(
                new Crownwood.DotNetMagic.Menus.MenuCommand[] { 
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("LogViewer_MenuCreateLogEntry"), new System.EventHandler(this.addLogMenu_Click))
                });

            Crownwood.DotNetMagic.Menus.MenuCommand menuItem6 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuTroubleshoot"));
			menuControl.MenuCommands.Add(menuItem6);
			Globals.AddServiceMenuItems(menuItem6);

			Globals.AddHelpMenu(menuControl);

            // The menu is added to the form's controls here, so callers only need to keep the
            // returned reference.
            this.Controls.Add(menuControl); 

			return menuControl;
		}

		private void about_Click(object sender, System.EventArgs e)
		{
			// Shows the About dialog modally.
			AboutForm aboutForm = new AboutForm();
			aboutForm.ShowDialog();
		}

		/// <summary>
		///  Handles global updates of status information through a callback function from RealtimeThread.
		///  Mandatory callback method.
		/// </summary>
		/// <param name="statusObject">An object to be passed to the control.</param>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
            // Sums CounterValue over every waste control of every instrument and stores the total
            // in the first one found. For example, waste values 1.5 and 2.0 put 3.5 in the first
            // control. The loop order matches Load, so that first control is the one shown in
            // wastePanel.
            double totalWasteVolume = 0;
            SolventTrackingUserControl wasteTrackingControl = null;
			// THREAD SAFE CALL 
                for (int i = 0; i < iParentForm.InstrumentFormList.Keys.Count; i++)
                {
                    ISolventTracking solventTrackingObject = iParentForm.InstrumentFormList.GetByIndex(i) as ISolventTracking;
                    if (solventTrackingObject != null)
                    {
                        if (solventTrackingObject.SolventCounterControls != null)
                        {
                            foreach (SolventTrackingUserControl control in solventTrackingObject.SolventCounterControls)
                            {
                                // Null entries are skipped here, so a missing control does not end
                                // the poll.
                                if (control != null)

                                {
                                    // Each control is refreshed before its value is read, so the
                                    // total uses values from this poll.
                                    control.UpdateControl();

                                    if (control.IsWaste)
                                    {
                                        totalWasteVolume += control.CounterValue;
                                        if (wasteTrackingControl == null)
                                            wasteTrackingControl = control;
                                    }
                                }
                            }
                        }
                    }
                }
                if (wasteTrackingControl != null)
                    wasteTrackingControl.CounterValue = totalWasteVolume;

			// No status object is passed back; all updates go directly to the controls.
			statusObject = null; 
		}

		private void SolventTrackingForm_Activated(object sender, System.EventArgs e)
		{
			// Polling runs only while this form is the active one.
			realtimeThread.EnableUpdates = true;

			// Help Filter for svn revision r3927
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
			// GetHelpID above saves the current help ID into filename and keyword before this form
			// sets its own, so Deactivate can restore it.
			F1HelpFilter.SetContextID(this, "HelpID_SolventTrackingForm");
			// end Filter for svn revision r3927
        }

		private void SolventTrackingForm_Deactivate(object sender, System.EventArgs e)
		{
			// Stops polling when the form loses activation and puts back the help ID saved in
			// Activated.
			realtimeThread.EnableUpdates = false;

			// Help Filter for svn revision r3927
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
			// end Filter for svn revision r3927
		}
		#endregion

		#region AddLogEntry
		// public - so that TwoSeparations can reference addLogMenu_Click
		public void addLogMenu_Click(object sender, System.EventArgs e)
		{
			// Public so other forms can use it as a menu handler; it opens the log entry dialog
			// modally.
			AddLogEntry addLogEntryForm = new AddLogEntry();
			addLogEntryForm.ShowDialog();
		}

		public ElveZa.ConsoleToolBar AddToolbar()
		{
			ElveZa.ConsoleToolBar consoleToolbar;

			// With the IsTalrelorConsole parameter the toolbar has only Print; otherwise it has
			// Print, Setup and Help.
			if (SystemParameters.ToBool("IsTalrelorConsole"))
				consoleToolbar = new ElveZa.ConsoleToolBar(this.Size,
					new ElveZa.ConsoleToolBar.ToolButton[] { ElveZa.ConsoleToolBar.ToolButton.Print });
			else
				consoleToolbar = new ElveZa.ConsoleToolBar(this.Size, 
					new ElveZa.ConsoleToolBar.ToolButton[] { ElveZa.ConsoleToolBar.ToolButton.Print,
					ElveZa.ConsoleToolBar.ToolButton.Setup,
					ElveZa.ConsoleToolBar.ToolButton.Help });

			// Stretches the toolbar to the form's height while keeping the width the toolbar
			// chose.
			consoleToolbar.Size = new Size(consoleToolbar.Width, this.Height);
			this.Controls.Add(consoleToolbar);
			// The Help button is routed to Globals.ReturnHome_Click and Print to print_Click;
			// Setup is given no delegate here.
			consoleToolbar.SetButtonDelegate(ElveZa.ConsoleToolBar.ToolButton.Help,
				new ElveZa.ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));

            consoleToolbar.SetButtonDelegate(ElveZa.ConsoleToolBar.ToolButton.Print,
                new ElveZa.ConsoleToolBar.ToolButtonDelegate(this.print_Click));

			return consoleToolbar;
		}
        #endregion 

        // Combination of Font.FromHfont and Crownwood.DotNetMagic.Menus.MenuControl.CreateFont
        private Font CreatePrinterFont(string familyRes, string sizeRes, string styleRes)
        {
            // Resolves the size and style strings through ConsoleFontDef, then builds a managed
            // Font from the family name.
            float size = ConsoleFontDef.GetFontSize(sizeRes);
            System.Drawing.FontStyle style = ConsoleFontDef.GetFontStyle(styleRes);
            Font font = new Font(familyRes, size, style);

            return font;
        }

        private void print_Click(object sender, EventArgs e)
        {
            // Builds one print document listing every counter of every instrument form. It uses
            // CounterControls, not SolventCounterControls.
            AcquityPrintDocument printDoc = new AcquityPrintDocument(Resources.GetString("Counters_PrintTitle"));
            Font headingFont = CreatePrinterFont(Resources.GetString("FontFamily"),
                Resources.GetString("LogViewer_DescFontSize"),
                Resources.GetString("FontStyle"));
            Font warningFont = CreatePrinterFont(Resources.GetString("FontFamily"),
                Resources.GetString("FontSize"),
                Resources.GetString("PrintCounters_WarningFont"));

            foreach (FormKey key in iParentForm.InstrumentFormList.Keys)
            {
                IFormManager form = (IFormManager)(iParentForm.InstrumentFormList[key]);
                if (form.CounterControls != null)
                {
                    // for each counter() add text to print document
                    foreach (ICounterControl counter in form.CounterControls)
                    {
                        printDoc.AddText("\r\n");
                        printDoc.AddText(string.Format("{0}: ", counter.Caption), headingFont);

                        // Get counter format
                        int counterDecimals = counter.InnerControl.DecimalPlaces;
                        // The fixed-point format follows the control's decimal places. For
                        // example, 2 gives "F2", which prints 12.3456 as "12.35".
                        string counterFormat = string.Format("F{0}", counterDecimals);

                        // Add counter data
                        string counterValue = counter.CounterValue.ToString(
                            counterFormat, AcquityResources.NumericFormat);
                        string counterString = string.Format(counterValue + " {0} ", counter.Units);
                        // A threshold of 0 or less turns off the warning. With a threshold of 100
                        // and a value of 120, the line is printed in the warning font.
                        if (counter.Threshold > 0 && counter.CounterValue > counter.Threshold)
                        {
                            string threshString = counter.Threshold.ToString(counterFormat, AcquityResources.NumericFormat);
                            // The resource string is formatted twice: first the literal "{0:F2}"
                            // (for example) is put in place of its {0}, then the already formatted
                            // threshold string fills that slot. A string ignores the format
                            // specifier, so the text is kept as is.
                            string resourceString = string.Format(Resources.GetString("PrintCounters_ThresholdExceeded"), "{0:" + counterFormat + "}");
                            printDoc.AddText(counterString + string.Format(resourceString, threshString), warningFont);
                        } // end if
                        else
                        {
                            printDoc.AddText(counterString);
                        } // end else

                    } // end foreach (Counter counter in form.CounterControls)
                } // end if (form.CounterControls != null)
            } // end foreach (FormKey key in iParentForm.InstrumentFormList.Keys)


            // print out the Counter text in the CounterUserControls.Setup_Click()
            System.Windows.Forms.PrintDialog dlgPrint = new System.Windows.Forms.PrintDialog();
            dlgPrint.Document = printDoc;
            DialogResult result = dlgPrint.ShowDialog();
            // The document is printed only when the user confirms, using the printer settings
            // chosen in the dialog.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                printDoc.PrinterSettings = dlgPrint.PrinterSettings;
                printDoc.Print();
            }
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Nothing is reset unless the user confirms with OK.
            if (AcquityMessageBox.Show(Resources.GetString("ResetAll_SolventVolume"), Resources.GetString("ModuleInfo_WarningCaption"),
                  MessageBoxButtons.OKCancel )== System.Windows.Forms.DialogResult.OK)
            {
                for (int i = 0; i < iParentForm.InstrumentFormList.Keys.Count; i++)
                {
                    ISolventTracking solventTrackingObject = iParentForm.InstrumentFormList.GetByIndex(i) as ISolventTracking;
                    if (solventTrackingObject != null)
                    {
                        if (solventTrackingObject.SolventCounterControls != null)
                        {
                            foreach (SolventTrackingUserControl control in solventTrackingObject.SolventCounterControls)
                            {
                                // Resets every solvent control of every instrument, whichever
                                // panel's button was clicked.
                                control.ResetSolventVolume();
                                
                            }
                        }
                    }
                }
            }
        }

    }
}
