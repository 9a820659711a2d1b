namespace ElveZa
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Crownwood.DotNetMagic.Common;
	using Crownwood.DotNetMagic.Controls;
	using Crownwood.DotNetMagic.Controls.Command;

	/// <summary>
	/// Inherits from the ToolControl and overrides the methods necessary to associate handling methods. 
	/// Comprises the tool bar containing all of the common user interface functions 
	/// for instrument modules and console.
	/// </summary>
	public class ConsoleToolBar : ToolControl
	{
		/// <summary>
		/// Tool Bar Buttons
		/// </summary>
        public enum ToolButton
        {
            StopFlow = 0,
            ChangeFlow,
            AutoZero,
            ChangeWavelengthMode,
            SetLamp,
            ScanSampleOrganizer,
            ReturnHome,
            ActivateSchematic,
            PlotRealtimeUpdate,
            PlotFullView,
            PlotZoomOut,
            Refresh,
            Print,
            NumToolButtonTypes,
            /// <summary>
            /// Values from Separator on have no row in bm, so the enum-indexed SetButtonImage
            /// overloads must only be given types below NumToolButtonTypes.
            /// </summary>
            Separator,          // not added to button type bitmaps in bm array
            UserDefined,        // bitmaps added in SetButtonImage
            Abort, Activate, ActivateAlt, Airflow, AUTO_ZERO, Autozero, AutoZeroButton, Back, Background, Blank, BLANK,
            btnFlowSetStop, btnFlowStop, Button3, ButtonAbout, ButtonActivateMtrxxRI, ButtonAutoZero, ButtonFullView,
            ButtonPrint, ButtonRealtimeStart, ButtonReturnHome, ButtonSeparator, ButtonStopFlow, ButtonZoomOut,
            CloseFlow, ColumnManagerActivateSchematic, ColumnManagerFindBaseline, ColumnManagerReturnToHome,
            ColumnManagerSetLamp, ColumnManagerSingleDual, Control, DLSCalibrateHome, DLSCalibrateWavelength,
            DLSFullView, DLSLamp, DLSPlot, DLSZoomOut, Empty, Exclusive, ExclusiveAccess, Exit, Export,
            FA_TB_ASSOCIATIONS, FA_TB_FILLSPACE, FA_TB_HELP, FA_TB_PUMPFLOWSTOP, FA_TB_REALTIME_UPDATE,
            FA_TB_RETURNHOME, FA_TB_ZOOM_FULL_VIEW, FA_TB_ZOOM_OUT, Flow, FlowButton, FlowOn2, FULL_VIEW, FullView,
            Help, HelpMode, Home, Info, Journal, Lamp, LampControl, LampToggle, Line1, Manual, MaxAndRestore,
            ModuleLamp, None, ON, OpenFlow, Option0, Option1, Option2, Own, PDALamp, PDAWavelengthMode, Play,
            PlotUpdate, PlotUpdateEnabled, PlotZoomFullView, print, ProcessView, PumpFlow, Ready, Realtime, RealTime,
            REALTIME_UPDATE, RealtimeUpdate, REFRESH, Reload, Reset, RETURN_HOME, Runhold, Scan, Screenshot,
            SetDefaultZoomParameters, SetFlow, Setup, SolventConfig, SolventWellSwitch, Spacer, Standby1, Start,
            StartStopFlow, Stop, Stop2, STOP_FLOW, TBB_AUTOZERO, TBB_LAMP, TBB_WAVELENGTH, tbFullView, tbRealtime,
            tbReset, tbSep, tbStop, tbZoomOut, ToggleDown, ToggleSelect, ToggleUp, UnZoom, Valve, View, Wavelength,
            WavelengthMode, Zoom, ZOOM_OUT, ZoomFull, ZoomOut,
        }
        /// <summary>
        /// Item stored for each tool button added.
        /// </summary>
        protected class ButtonItem
        {
            public ToolButton buttonType;
            public ButtonCommand command;
            public string instID;
            public Hashtable OnToolButton = new Hashtable();
        }
        /// <summary>
        /// This delegate is to be specified as the method some objects want to get 
        /// called when there is a tool button click.
        /// </summary>
        public delegate void ToolButtonDelegate(object sender, ToolButtonEventArgs e);

        private static Bitmap stopFlowBm = null;
        private static Bitmap stopFlowDisabledBm = null;
        private static Bitmap changeFlowOnBm = null;
        private static Bitmap changeFlowOffBm = null;
        private static Bitmap autoZeroBm = null;
        private static Bitmap singleWavelengthBm = null;
        private static Bitmap dualWavelengthBm = null;
        private static Bitmap setLampOffBm = null;
        private static Bitmap setLampOnBm = null;
        private static Bitmap setLampErrorBm = null;
        private static Bitmap scanSampleOrganizerBm = null;
        private static Bitmap returnHomeBm = null;
        private static Bitmap activateSchematicOffBm = null;
        private static Bitmap activateSchematicOnBm = null;
        private static Bitmap plotRealtimeUpdateOnBm = null;
        private static Bitmap plotRealtimeUpdateOffBm = null;
        private static Bitmap plotFullViewBm = null;
        private static Bitmap plotZoomBm = null;
        private static Bitmap refreshBm = null;
        private static Bitmap printBm = null;

	    private EventHandler toolButtonClickHandler;
		/// <summary>
		/// Occurs whenever any tool button within is clicked.
		/// </summary>
        public event System.EventHandler ToolButtonClick
        {
            add { toolButtonClickHandler += value; }
            remove { toolButtonClickHandler -= value; }
        }

        /// <summary>
        /// Rows follow the ToolButton order up to NumToolButtonTypes (13), so the enum value is the
        /// row index. Each instance copies the static bitmap references as they stand when it is
        /// constructed. AddButton rebuilds the table from the static references after each add.
        /// </summary>
        private Bitmap[,] bm = BitmapTable();

        /// <summary>
        /// Lookup table keyed by tag for user defined buttons
        /// </summary>
        private Hashtable bitmapTable;
        /// <summary>
        /// List of buttons on the toolbar
        /// </summary>
        protected ArrayList buttonList;
        /// <summary>
        /// Adding buttons after the initial new operation is optional.
        /// <para>
        /// <see cref="AddButton(ConsoleToolBar.ToolButton)"/> method for adding 
        /// button step by step (i.e separator) manually<br/>
        /// <br/>
        /// <see cref="AddButtons(ConsoleToolBar.ToolButton[])"/> method for adding 
        /// a set of buttons  automatically
        /// </para>
        /// </summary>
        protected ConsoleToolBar()
		{
            bitmapTable = new Hashtable();
            buttonList = new ArrayList();
            // 640 is used as the parent width when no size is given.
            this.InitializeProperties(640, this.Height);
        }
		/// <summary>
		/// Tool bar constructor. A set of default buttons can be added to the tool bar 
		/// automatically.
		/// <para><remarks>Adding buttons after the initial new operation is optional.</remarks></para>
		/// </summary>
		/// <param name="s">Parent container size</param>
		/// <param name="buttons">Tool bar buttons to be added.</param>
		/// <seealso cref="AddButton(ConsoleToolBar.ToolButton)"/>
		/// <seealso cref="AddButtons(ConsoleToolBar.ToolButton[])"/>
		/// <seealso cref="ConsoleToolBar.ToolButton"/>
		public ConsoleToolBar(Size s, ToolButton[] buttons)
		{
			this.bitmapTable = new Hashtable();
			this.buttonList = new ArrayList();
			this.InitializeProperties(s.Width, s.Height);
			this.AddButtons(buttons);
		}
		/// <summary>
		/// The common method is called by the toolbar's core constructor methods.
		/// </summary>
		/// <param name="parentWidth">Parent container width</param>
		/// <param name="parentHeight">Parent container height</param>
		private void InitializeProperties(int parentWidth, int parentHeight)
		{
			int flowStyle = 15;
			this.Name = "toolBar";
			this.TabIndex = 5000;
			this.Font = new Font(ConsoleStyles.Fonts[flowStyle].fontFamily, 
								 ConsoleStyles.Fonts[flowStyle].fontSize, 
								 ConsoleStyles.Fonts[flowStyle].fontStyle);
			this.ForeColor = ConsoleStyles.Fonts[flowStyle].color;
			string ToolBar_LocationOffsetX = Resources.GetString("ToolBar_LocationOffsetX");
			string ToolBar_LocationOffsetY = Resources.GetString("ToolBar_LocationOffsetY");
			// Convert.ToInt32 throws FormatException if the resource text is not an integer, and
			// returns 0 for a null string.
			int offsetX = Convert.ToInt32( ToolBar_LocationOffsetX );
			int offsetY = Convert.ToInt32( ToolBar_LocationOffsetY );
			// The toolbar is placed offsetX pixels left of the parent's right edge and anchored
			// right. Example: width 640 and offset 200 give x = 440.
			this.Location = new Point(parentWidth - offsetX, offsetY);
			this.Size = new Size(this.Width, parentHeight);
			this.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Style = VisualStyle.IDE;
            this.Direction = Direction.Horizontal;
            this.TextEdge = TextEdge.Right;
            this.EqualButtonHorz = true;
            this.EqualButtonVert = true;
            this.EnableAutoSize = true;
		}



        private Bitmap LoadBitmap(string name)
        {
            return LoadBitmap(CompanyBrand.AssemblyPrefix + "CommonForms", name);
        }

        private static Bitmap[,] BitmapTable()
        {
            return new Bitmap [13,3] // Bitmap indexed by buttontype,
            {                        // 0 = Off, 1 = On,  2 = error
                { stopFlowDisabledBm, stopFlowBm, null },
                { changeFlowOffBm, changeFlowOnBm, null },
                { autoZeroBm, autoZeroBm, null },
                { singleWavelengthBm, dualWavelengthBm, null },
                { setLampOffBm, setLampOnBm,  setLampErrorBm },
                { scanSampleOrganizerBm, scanSampleOrganizerBm, null },
                { returnHomeBm, returnHomeBm, null },
                { activateSchematicOffBm, activateSchematicOnBm, null },
                { plotRealtimeUpdateOffBm, plotRealtimeUpdateOnBm, null },
                { plotFullViewBm, plotFullViewBm, null },
                { plotZoomBm, plotZoomBm, null },
                { refreshBm, refreshBm, null },
                { printBm, printBm, null }
            };
        }
        /// <summary>
        /// Loads the bitmap for the given assembly and resource name.
        /// </summary>
        public static Bitmap LoadBitmap(string assyPartialName, string name)
        {
            return Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(
                assyPartialName, name,
                new Point(39, 0));
        }


        /// <summary>
        /// Add a new user defined tool button.
        /// </summary>
        public void AddButton(Bitmap[] buttonBmps, string buttonText, string toolTip, string buttonTag)
        {
            // The bitmap array is stored per tag, so a later button with the same tag replaces the
            // earlier array for both. Element 0 is the initial image.
            this.bitmapTable[buttonTag] = buttonBmps;

            ButtonCommand cmd = new ButtonCommand(buttonBmps[0], buttonText, null,
                new EventHandler(OnToolClick));
            // User-defined buttons start disabled and need an explicit EnableButton call.
            cmd.Enabled = false;
            cmd.Tooltip = toolTip;
            cmd.Tag = buttonTag;
            this.Commands.Add( cmd );

            ButtonItem b = new ButtonItem();
            // The owner is parsed from the tooltip, so the tooltip must not be null and should
            // carry the "<id><COLUMN>" prefix for click routing.
            b.instID = IDFromToolTip(toolTip);
            b.command = cmd;
            b.buttonType = ToolButton.UserDefined;

            this.buttonList.Add(b);
        }
        /// <summary>
		/// Adds a tool button to the tool bar.
		/// <para><value>button</value></para>
		/// <para><value>toolTip</value>  instance id is parsed from the column string in default 
		/// tooltip. If you use your own tooltip string computed, please don't forget to add the
		/// instance id column in the string in order for right handler routine being invoked
		/// during tool button click event.</para>
		/// <para><value>buttonTag</value>  the tag for the button added</para>
		/// </summary>
		/// <seealso cref="ConsoleToolBar.ToolButton">Please see ToolButton enumerator for the 
		/// initial set of buttons being supported.</seealso>
        public void AddButton(ToolButton button, string toolTip, string buttonTag)
        {
            ButtonCommand cmd = null;
            switch (button)
            {
            case ToolButton.Separator:
              this.Commands.Add(new SeparatorCommand());
              break;
            case ToolButton.StopFlow:
            case ToolButton.btnFlowStop:
                // Bitmaps are loaded once per process into the static fields, and the instance
                // table is rebuilt from them after the switch.
                if (stopFlowBm == null) {
                    stopFlowBm = this.LoadBitmap("ElveZa.Images.StopFlowTool_large.gif");
                    bm[0, 1] = stopFlowBm;
                }
                if (stopFlowDisabledBm == null) {
                    stopFlowDisabledBm = this.LoadBitmap("ElveZa.Images.StopFlowToolDisabled_large.gif");
                    bm[0, 0] = stopFlowDisabledBm;
                }
                cmd = new ButtonCommand(stopFlowBm,
                                        Resources.GetString("ToolBar_StopFlow"),
                                        null, new EventHandler(OnToolClick)
                                       );
                // Only the stop flow buttons start disabled among the enum buttons.
                cmd.Enabled = false;        // default disabled
                break;
            case ToolButton.ChangeFlow:
            case ToolButton.btnFlowSetStop:
                if (changeFlowOffBm == null) {
                    changeFlowOffBm = this.LoadBitmap("ElveZa.Images.ChangeFlowToolOff_large.gif");
                    bm[1, 0] = changeFlowOffBm;
                }
                if (changeFlowOnBm == null) {
                    changeFlowOnBm = this.LoadBitmap("ElveZa.Images.ChangeFlowToolOn_large.gif");
                    bm[1, 1] = changeFlowOnBm;
                }
                cmd = new ButtonCommand(changeFlowOffBm,
                                        Resources.GetString("ToolBar_Flow"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.AutoZero:
                if (autoZeroBm == null)
                    autoZeroBm = this.LoadBitmap("ElveZa.Images.AutoZeroTool_large.gif");
                cmd = new ButtonCommand(autoZeroBm,
                                        Resources.GetString("ToolBar_AutoZero"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.ChangeWavelengthMode:
                if (singleWavelengthBm == null) {
                    singleWavelengthBm = this.LoadBitmap("ElveZa.Images.SingleWavelengthTool.gif");
                    bm[3, 0] = singleWavelengthBm;
                }
                if (dualWavelengthBm == null) {
                    dualWavelengthBm = this.LoadBitmap("ElveZa.Images.DualWavelengthTool.gif");
                    bm[3, 1] = dualWavelengthBm;
                }
                cmd = new ButtonCommand(singleWavelengthBm,
                                        Resources.GetString("ToolBar_WavelengthMode"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.SetLamp:
                if (setLampOffBm == null) {
                    setLampOffBm = this.LoadBitmap("ElveZa.Images.LampOffTool_large.gif");
                    bm[4, 0] = setLampOffBm;
                }
                if (setLampOnBm == null) {
                    setLampOnBm = this.LoadBitmap("ElveZa.Images.LampOnTool_large.gif");
                    bm[4, 1] = setLampOnBm;
                }
                if (setLampErrorBm == null) {
                    setLampErrorBm = this.LoadBitmap("ElveZa.Images.LampErrorTool_large.gif");
                    bm[4, 2] = setLampErrorBm;
                }
                cmd = new ButtonCommand(setLampOffBm,
                                        Resources.GetString("ToolBar_Lamp"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.ScanSampleOrganizer:
                if (scanSampleOrganizerBm == null)
                    scanSampleOrganizerBm = this.LoadBitmap("ElveZa.Images.ScanTool.gif");
                cmd = new ButtonCommand(scanSampleOrganizerBm,
                                        Resources.GetString("ToolBar_Verify"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.ReturnHome:
                if (returnHomeBm == null) {
                    returnHomeBm = this.LoadBitmap("ElveZa.Images.SystemReturnTool.gif");
                    bm[6, 0] = returnHomeBm;
                    bm[6, 1] = returnHomeBm;
                }
                cmd = new ButtonCommand(returnHomeBm,
                                        Resources.GetString("ToolBar_Home"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.ActivateSchematic:
                if (activateSchematicOffBm == null) {
                    activateSchematicOffBm = this.LoadBitmap("ElveZa.Images.ActivateOffTool_large.gif");
                    bm[7, 0] = activateSchematicOffBm;
                }
                if (activateSchematicOnBm == null) {
                    activateSchematicOnBm = this.LoadBitmap("ElveZa.Images.ActivateOnTool_large.gif");
                    bm[7, 1] = activateSchematicOnBm;
                }
                cmd = new ButtonCommand(activateSchematicOffBm,
                    Resources.GetString("ToolBar_Control"),
                                        null, new EventHandler(OnToolClick)
                                        );
                // This tooltip is replaced by the toolTip argument further down, whenever a
                // command was created.
                cmd.Tooltip = Resources.GetString("ToolBar_ControlTooltip");
                break;
            case ToolButton.PlotRealtimeUpdate:
                if (plotRealtimeUpdateOffBm == null) {
                    plotRealtimeUpdateOffBm = this.LoadBitmap("ElveZa.Images.RealTimeUpdateToolInactive.gif");
                    bm[8, 0] = plotRealtimeUpdateOffBm;
                }
                if (plotRealtimeUpdateOnBm == null) {
                    plotRealtimeUpdateOnBm = this.LoadBitmap("ElveZa.Images.RealTimeUpdateTool.gif");
                    bm[8, 1] = plotRealtimeUpdateOnBm;
                }
                cmd = new ButtonCommand(plotRealtimeUpdateOffBm,
                                        Resources.GetString("ToolBar_Realtime"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.PlotFullView:
                if (plotFullViewBm == null) {
                    plotFullViewBm = this.LoadBitmap("ElveZa.Images.ZoomOutFullTool.gif");
                    bm[9, 0] = plotFullViewBm;
                    bm[9, 1] = plotFullViewBm;
                }
                cmd = new ButtonCommand(plotFullViewBm,
                                        Resources.GetString("ToolBar_FullView"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.PlotZoomOut:
                if (plotZoomBm == null) {
                    plotZoomBm = this.LoadBitmap("ElveZa.Images.ZoomPreviousTool.gif");
                    bm[10, 0] = plotZoomBm;
                    bm[10, 1] = plotZoomBm;
                }
                cmd = new ButtonCommand(plotZoomBm,
                                        Resources.GetString("ToolBar_Unzoom"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.Refresh:
                if (refreshBm == null) {
                    refreshBm = this.LoadBitmap("ElveZa.Images.RefreshTool.gif");
                    bm[11, 0] = refreshBm;
                    bm[11, 1] = refreshBm;
                }
                cmd = new ButtonCommand(refreshBm,
                                        Resources.GetString("ToolBar_Refresh"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.Print:
                if (printBm == null) {
                    printBm = this.LoadBitmap("ElveZa.Images.PrintTool.gif");
                    bm[12, 0] = printBm;
                    bm[12, 1] = printBm;
                }
                cmd = new ButtonCommand(printBm,
                                        Resources.GetString("ToolBar_Print"),
                                        null, new EventHandler(OnToolClick)
                                        );
                break;
            case ToolButton.UserDefined:
                // An enum-created user-defined button has no image and empty text. Its image can
                // then only be set through SetButtonImage(string, Bitmap).
                cmd = new ButtonCommand(
                    null,
                    "",
                    null, new EventHandler(OnToolClick)
                    );
                break;
            }
			this.bm = BitmapTable();
			// Separators get no ButtonItem, so they never take part in lookups, enabling or
			// handler routing.
			if (button != ToolButton.Separator )
            {
              if (cmd != null)
              {
                  // if handler set tooltip to the instrument (in addition to its own),
                  // parse the instrument from the tool tip...
                  cmd.Tooltip = toolTip;
                  cmd.Tag = buttonTag;
                  this.Commands.Add( cmd );
              }
				ButtonItem b = new ButtonItem();
				b.instID = IDFromToolTip(toolTip);
				b.buttonType = button;
				b.command = cmd;
				this.buttonList.Add(b);
			}

		}
		
		/// <summary>
		/// Adds a single tool button to the tool bar by tool button enum.<para>
		/// <value>button</value>  is the tool button to be added on.</para><para>Please see ToolButton 
		/// enumerator for the initial set of buttons being supported.</para>
		/// </summary>
		/// <seealso cref="ConsoleToolBar.ToolButton">Please see ToolButton enumerator for the 
		/// initial set of buttons being supported.</seealso>
        public void AddButton(ToolButton button)
		{
			this.AddButtons(new ConsoleToolBar.ToolButton[] { button });
		}
		/// <summary>
		/// Adds a single tool button to the tool bar by tool button enum where allowDuplicate  
		/// decides whether to allow the same button gets added over again on the same tool bar.<para>
		/// <value>button</value>  is the tool button to be added on.</para><para>
		/// <value>allowDuplicate</value>  is the flag to decide whether duplicated button get allowed.</para>
		/// </summary>
        public void AddButton(ToolButton button, bool allowDuplicate)
        {
            // The empty instID makes this match any existing button of the type, whatever its
            // owner.
            ButtonCommand match = FindButton(button, "");
            if (allowDuplicate || match == null)
                AddButton(button);
        }
        /// <summary>
		/// Adds a set of tool buttons to the tool bar by tool button class enums, each
		/// with its default tool tip and tag.<para>
		/// <value>buttons</value>  are the tool buttons to be added on.</para>
		/// </summary>
        public void AddButtons(ToolButton[] buttons)
		{
            string tooltip = "";
            string tag = "";

			for (int i = 0; i < buttons.Length; i++)
			{
                // tooltip and tag are not reset per iteration, so a button type with no case here
                // keeps the previous button's values. For Separator this does not matter, because
                // AddButton ignores both for it.
                switch (buttons[i]) {
                case ToolButton.Separator:
                    break;
                case ToolButton.StopFlow:
                case ToolButton.btnFlowStop:
                    tooltip = Resources.GetString("ToolBar_StopFlowTooltip");
                    tag = "ExclusivePump";
                    break;
                case ToolButton.ChangeFlow:
                case ToolButton.btnFlowSetStop:
                    tooltip = Resources.GetString("ToolBar_FlowTooltip");
                    tag = "Pump";
                    break;
                case ToolButton.AutoZero:
                    tooltip = Resources.GetString("ToolBar_AutoZeroTooltip");
                    tag = "Detector";
                    break;
                case ToolButton.ChangeWavelengthMode:
                    tooltip = Resources.GetString("ToolBar_WavelengthModeTooltip");
                    tag = "Detector";
                    break;
                case ToolButton.SetLamp:
                    tooltip = Resources.GetString("ToolBar_LampTooltip");
                    tag = "Detector";
                    break;
                case ToolButton.ScanSampleOrganizer:
                    tooltip = Resources.GetString("ToolBar_VerifyTooltip");
                    tag = "ScanSampleOrganizer";
                    break;
                case ToolButton.ReturnHome:
                    tooltip = Resources.GetString("ToolBar_HomeTooltip");
                    tag = "ReturnHome";
                    break;
                case ToolButton.ActivateSchematic:
                    tooltip = Resources.GetString("ToolBar_ControlTooltip");
                    tag = "ActivateSchematic";
                    break;
                case ToolButton.PlotRealtimeUpdate:
                    tooltip = Resources.GetString("ToolBar_RealtimeTooltip");
                    tag = "ExclusivePlot";
                    break;
                case ToolButton.PlotFullView:
                    tooltip = Resources.GetString("ToolBar_FullViewTooltip");
                    tag = "ExclusivePlot";
                    break;
                case ToolButton.PlotZoomOut:
                    tooltip = Resources.GetString("ToolBar_UnzoomTooltip");
                    tag = "ExclusivePlot";
                    break;
                case ToolButton.Refresh:
                    tooltip = Resources.GetString("ToolBar_RefreshTooltip");
                    tag = "ExclusiveRefresh";
                    break;
                case ToolButton.Print:
                    tooltip = Resources.GetString("ToolBar_PrintTooltip");
                    tag = "ExclusivePrint";
                    break;
                } // switch
				// Default tags take the form "<name> <module tag>", for example "StopFlow
				// ExclusivePump". The SetOffline and SetExclusive methods match on the ending, so
				// the module tag must stay last.
				string buttonTag = ToolButtonToString(buttons[i]);

                // tag the exclusive buttons...
                if (tag.Length > 0)
                    buttonTag = buttonTag + " " + tag;
                this.AddButton(buttons[i], tooltip, buttonTag);
			}
		}
		/// <summary>
		/// Convert tool button enum into string.
		/// </summary>
		private string ToolButtonToString(ToolButton b)
		{
			switch (b) {
			case ToolButton.StopFlow:
				return "StopFlow";
			case ToolButton.ChangeFlow:
				return "ChangeFlow";
			case ToolButton.AutoZero:
				return "AutoZero";
			case ToolButton.ChangeWavelengthMode:
				return "ChangeWavelengthMode";
			case ToolButton.SetLamp:
				return "SetLamp";
			case ToolButton.ScanSampleOrganizer:
				return "ScanSampleOrganizer";
			case ToolButton.ReturnHome:
				return "ReturnHome";
			case ToolButton.ActivateSchematic:
				return "ActivateSchematic";
			case ToolButton.PlotRealtimeUpdate:
				return "PlotRealtimeUpdate";
			case ToolButton.PlotFullView:
				return "PlotFullView";
			case ToolButton.PlotZoomOut:
				return "PlotZoomOut";
			case ToolButton.Refresh:
				return "Refresh";
			case ToolButton.Print:
				return "Print";
			default:
				return "";
			}
		}

        private ButtonCommand FindButton(ToolButton b, string instID)
        {
            foreach (ButtonItem i in this.buttonList) {
                // The first matching item in insertion order wins. An empty instID matches any
                // owner, and a button with no owner matches any instID.
                if (i.buttonType == b &&
                    (instID == string.Empty ||       // unspecified parm gets whichever
                     i.instID == instID ||           // specified parm match
                     i.instID == string.Empty))      // button with no instance
                    return i.command;
            }
            return null;        // match not found
        }
        private ButtonCommand FindButton(string buttonTag, string instID)
        {
            foreach (ButtonItem i in this.buttonList)
            {
                // Items without a command are skipped so the Tag cast is never made on null.
                if (i.command != null &&
                    (string)i.command.Tag == buttonTag && 
                    (instID == string.Empty ||   // unspecified parm gets whichever
                     i.instID == instID ||       // specified parm match
                     i.instID == string.Empty))  // button with no instance
                    return i.command;
            }
            return null;        // match not found
        }
        /// <summary>
        /// Enables/disables the specified button (for all instances)
        /// </summary>
        /// <param name="b">The button type.</param>
        /// <param name="sw">true to enable the button.</param>
        public void EnableButton(ToolButton b, bool sw)
        {
            EnableButton(b, sw, string.Empty);
        }
        /// <summary>
        /// Enables/disables the specified button (for given instance id)
        /// </summary>
        /// <param name="b">The button type.</param>
        /// <param name="sw">true to enable the button.</param>
        /// <param name="instID">The instance who owns the button.</param>
        public void EnableButton(ToolButton b, bool sw, string instID)
        {
            ButtonCommand but = FindButton(b, instID);
            if (but != null)
                but.Enabled = sw;
        }

        public void EnableButton(string buttonTag, bool sw)
        {
            EnableButton(buttonTag, sw, string.Empty);
        }
        public void EnableButton(string buttonTag, bool sw, string instID)
        {
            ButtonCommand but = FindButton(buttonTag, instID);
            if (but != null)
                but.Enabled = sw;
        }

        /// <summary>
        /// Sets the specified button's image based on index parameter (for all instances)
        /// </summary>
        /// <param name="b">The button type.</param>
        /// <param name="index">The index into that button's bitmaps (0 = Off, 1 = On, 2 = error).</param>
        public void SetButtonImage(ToolButton b, int index)
        {
            SetButtonImage(b, index, string.Empty);
        }
        /// <summary>
        /// Sets the specified button's image based on designated enumeration and index
        /// In the second method instance ID is also included as parameter
        /// </summary>
        public void SetButtonImage(ToolButton b, int index, string instID)
        {
            foreach (ButtonItem i in this.buttonList)
            {
                if ((instID == string.Empty ||       // unspecified parm gets whichever
                     i.instID == instID ||           // specified parm match
                     i.instID == string.Empty)       // button with no instance
                    && i.buttonType == b)
                {
                    // index must be 0, 1 or 2, or the array access throws. A null slot leaves the
                    // current image unchanged.
                    Bitmap image = this.bm[(int)(i.buttonType), index];
                    if (i.command != null && image != null)
                        i.command.Image = image;
                }
            }
        }

        public void SetButtonImage(string tag, int index)
        {
            SetButtonImage(tag, index, string.Empty);
        }

        /// <summary>
        /// Find a single button by tag and set its image
        /// </summary>
        /// <param name="tag">button tag</param>
        /// <param name="bm">button image</param>
        public void SetButtonImage(string tag, Bitmap bm)
        {
            // Only the first button with this tag is changed.
            foreach (ButtonItem i in this.buttonList)
            {
                if (i.command != null && (string)i.command.Tag == tag)
                {
                    i.command.Image = bm;
                    break;
                }
            }
        }

        public void SetButtonImage(string tag, int index, string instID)
        {
            foreach (ButtonItem i in this.buttonList)
            {
                // Unlike the enum overload, an item with an owner is not matched when a different
                // non-empty instID is given, even if its owner is empty.
                if ((instID == string.Empty || i.instID == instID)
                    && i.command != null && (string) i.command.Tag == tag)
                {
                    Bitmap image = null;
                    if (i.buttonType == ToolButton.UserDefined)
                    {
                        // User-defined buttons take their image from the array registered under
                        // this tag. The index must lie within that array.
                        Bitmap[] bmp = (Bitmap[]) this.bitmapTable[tag];
                        image = bmp[index];
                    }
                    else
                        image = this.bm[(int) (i.buttonType), index];

                    if (i.command != null && image != null)
                        i.command.Image = image;
                }
            }
        }

        /// <summary>
        /// Changes a button's text.
        /// There is also an instID version for owner module qualifier
        /// </summary>
        public void SetButtonText(string buttonTag, string buttonText)
        {
            SetButtonText(buttonTag, buttonText, string.Empty);
        }
        public void SetButtonText(string buttonTag, string buttonText, string instID)
        {
            foreach (ButtonItem i in this.buttonList)
            {
                // i.command is dereferenced without a check, so items must carry a command.
                if ((string)i.command.Tag == buttonTag &&
                   (instID == string.Empty || i.instID == instID))
                    i.command.Text = buttonText;
            }
        }

        /// <summary>
        /// Registers a handler to be called when the specified button is clicked.
        /// There is also an instID version for owner module qualifier
        /// </summary>
        public void SetButtonDelegate(ToolButton b, ToolButtonDelegate d)
        {
            SetButtonDelegate(b, d, string.Empty);
        }
        public void SetButtonDelegate(ToolButton b, ToolButtonDelegate d, string instID)
        {
            foreach (ButtonItem i in this.buttonList)
            {
                // An empty instID here only matches unclaimed buttons. Once claimed, a button
                // accepts delegates only from the owner that claimed it.
                if (i.buttonType == b &&
                    (i.instID == string.Empty || i.instID == instID))
                {
                    // a button with no instance is claimed by the first owner
                    if (i.instID == string.Empty)
                        i.instID = instID;
                    // Hashtable.Add throws ArgumentException if this instID is already registered
                    // on the item, so registering the same owner twice for one button fails.
                    i.OnToolButton.Add(instID, d);
                }
            }
        }
        public void SetButtonDelegate(string buttonTag, ToolButtonDelegate d)
        {
            SetButtonDelegate(buttonTag, d, string.Empty);
        }
        public void SetButtonDelegate(string buttonTag, ToolButtonDelegate d, string instID)
        {
            foreach (ButtonItem i in this.buttonList)
            {
                // Every item, separators excepted, has a command here only if it was not built
                // through the enum overload with a type that produced no command. A null command
                // would throw here.
                if ((string)i.command.Tag == buttonTag &&
                    (i.instID == string.Empty || i.instID == instID))
                {
                    // a button with no instance is claimed by the first owner
                    if (i.instID == string.Empty)
                        i.instID = instID;
                    // Hashtable.Add throws on a second registration for the same instID on one
                    // item.
                    i.OnToolButton.Add(instID, d);
                }
            }
        }

		/// <summary>
		/// Changes a button's tool tip text.
        /// There is also an instID version for owner module qualifier
		/// </summary>
		public void SetButtonTooltip(ToolButton b, string toolTip)
		{
			foreach (ButtonItem i in this.buttonList)
			{
				if (i.buttonType == b)
                    i.command.Tooltip = toolTip;
			}
		}
        /// <summary>
		/// Changes a button's tool tip text .
        /// There is also an instID version for owner module qualifier
		/// </summary>
		public void SetButtonTooltip(string buttonTag, string toolTip)
		{
			SetButtonTooltip(buttonTag, toolTip, string.Empty);
		}
		public void SetButtonTooltip(string buttonTag, string toolTip, string instID)
		{
			foreach (ButtonItem i in this.buttonList)
			{
                if ((string)i.command.Tag == buttonTag &&
                   (instID == string.Empty || i.instID == instID))
                    i.command.Tooltip = toolTip;
			}
		}
        /// <summary>
		/// Changes a button's tag text.
		/// </summary>
		public void SetButtonTag(ToolButton b, string tag)
		{
			foreach (ButtonItem i in this.buttonList)
			{
				// As in SetButtonImage: a type AddButton makes no command for has none to tag.
				if (i.buttonType == b && i.command != null)
                    i.command.Tag = tag;
			}
		}
		/// <summary>
		/// sw true disables, and false enables, every button whose tag ends with the module name.
		/// </summary>
		public void SetOffline(string module, bool sw)
		{
			foreach (ButtonItem i in this.buttonList)
            {
                if (i.command != null)
                {
				    string buttonTag = (string) i.command.Tag;
				    // EndsWith also matches exclusive tags, so "StopFlow ExclusivePump" follows
				    // module "Pump" here as well.
				    if (buttonTag.EndsWith(module))
					    i.command.Enabled = !sw;
                }
			}
		}

		public void SetOffline(string module, bool swOffline, bool swExclusive)
		{
			foreach (ButtonItem i in this.buttonList)
			{
                if (i.command != null)
				{
				    string buttonTag = (string) i.command.Tag;
				    // "Exclusive" is tested first because a tag ending in "ExclusivePump" also
				    // ends in "Pump". Example: with module "Pump", swOffline false and swExclusive
				    // true, "StopFlow ExclusivePump" is enabled and "ChangeFlow Pump" is disabled.
				    if (buttonTag.EndsWith("Exclusive" + module))
					    i.command.Enabled = !swOffline;
				    else if (buttonTag.EndsWith(module))
					    i.command.Enabled = !swOffline && !swExclusive;
                }
			}
		}

		public void SetExclusive(string module, bool sw)
		{
			foreach (ButtonItem i in this.buttonList)
			{
                if (i.command != null)
                {
				    string buttonTag = (string) i.command.Tag;
				    // Only non-exclusive buttons of the module are switched. Its exclusive buttons
				    // keep their current state.
				    if (buttonTag.EndsWith(module) &&
					    !buttonTag.EndsWith("Exclusive" + module))
					    i.command.Enabled = !sw;
                }
			}
		}
        
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(
				typeof(ConsoleToolBar));
			((ISupportInitialize)this).BeginInit();
			this.SuspendLayout();
			
			resources.ApplyResources(this, "$this");
			this.EnableAutoSize = false;
			this.Name = "ConsoleToolBar";
			((ISupportInitialize)this).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Exposes the combined ToolButtonClick handlers to subclasses that override OnToolClick.
		/// </summary>
		protected EventHandler TheToolButtonClick
		{
            get { return toolButtonClickHandler;}
        }
        /// <summary>
        /// Routes a click to the first delegate registered on each matching item, then raises
        /// ToolButtonClick.
        /// </summary>
        protected virtual void OnToolClick(object sender, System.EventArgs e)
        {
            ButtonCommand ds = (ButtonCommand)sender;

            // An empty id from the tooltip matches every item with this tag. Such a click can
            // therefore run handlers for several items, and it raises ToolButtonClick once per
            // matching item.
            string buttonInstId = IDFromToolTip(ds.Tooltip);
            foreach (ButtonItem i in this.buttonList)
            {
                // Tags are compared as objects here, not as strings, so two equal tag strings that
                // are distinct instances do not match.
                if (i.command != null && i.command.Tag == ds.Tag &&
                    (buttonInstId == i.instID || buttonInstId == string.Empty))
                {
                    if (i.OnToolButton.Count > 0)
                    {
                        // Only one delegate is invoked, because of the break. A Hashtable has no
                        // defined enumeration order, so with several registered owners the one
                        // that runs is not fixed.
                        foreach (ToolButtonDelegate d in i.OnToolButton.Values)
                        {
                            d(sender, new ToolButtonEventArgs(i.instID));
                            break;
                        }
                    }
                    if (toolButtonClickHandler != null)
                        toolButtonClickHandler(sender, e);
                }
            }
        }
        /// <summary>
        /// Parses out the tag in the given tool tip and translates it back
        /// into the same instID that was sent when tooltip was constructed.
        /// </summary>
        /// <param name="inToolTip"></param>
        /// <returns></returns>
        protected string IDFromToolTip(string inToolTip)
        {
            // The instance id is the text before the first occurrence of the COLUMN resource
            // string. If that string is absent, or occurs at position 0, the result is empty, and
            // an empty id acts as a wildcard in the lookups below.
            int j = inToolTip.IndexOf(Resources.GetString("COLUMN"));
            if (j > 0)
                return inToolTip.Substring(0, j);
            else
                return string.Empty;
        }
    }
}
