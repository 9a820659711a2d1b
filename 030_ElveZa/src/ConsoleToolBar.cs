/*
 * Builds a vertical command toolbar of console buttons. Each button is either one of the standard
 * types in the ToolButton enum or a user-defined button with its own set of bitmaps. Every
 * non-separator button is recorded in buttonList as a ButtonItem. The item holds the
 * ButtonCommand, its type, and an instance ID taken from the tooltip text before the "COLUMN"
 * resource string. Later calls use the enum type, the Tag string or the instance ID to find items
 * and change their enabled state, image, text, tooltip or click delegates. Standard tags end in a
 * module word, such as "ChangeFlow Pump", so SetOffline and SetExclusive can switch groups of
 * buttons by suffix. A click reaches OnToolClick, which calls one registered delegate on each
 * matching item and then raises ToolButtonClick.
 */
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Controls.Command;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ElveZa
{
  /// <summary>
  /// Base class for all console toolbars.
  /// </summary>
  public class ConsoleToolBar : ToolControl
  {
    /// <summary>
    /// Raised from OnToolClick once for each item whose Tag and instance ID match the clicked
    /// command, after that item's own delegate has run.
    /// </summary>
    public event EventHandler ToolButtonClick;

    /// <summary>
    /// One entry per non-separator button added. OnToolButton maps an instance ID string to a
    /// ToolButtonDelegate, filled by SetButtonDelegate and read by OnToolClick.
    /// </summary>
    protected class ButtonItem
    {
      public ToolButton buttonType;
      public ButtonCommand command;
      public string instID;
      public Hashtable OnToolButton = new Hashtable();
    }

    /// <summary>
    /// The types of toolbar buttons supported.
    /// </summary>
    public enum ToolButton
    {
      StopFlow,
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
      /// <summary>
      /// Its value, 13, equals the number of standard types before it and is also the number of
      /// rows in the bitmap table. Separator and UserDefined come after it and have no row there.
      /// </summary>
      NumToolButtonTypes,
      Separator,
      UserDefined
    }

    /// <summary>
    /// A delegate to handle the onclick event on a button.
    /// </summary>
    public delegate void ToolButtonDelegate(object sender, ToolButtonEventArgs e);

    /// <summary>
    /// Tool button bitmaps.
    /// </summary>
    private static Bitmap stopFlowBm = null;
    /// <summary>
    /// Each field is static, so all toolbars share it. AddButton loads each one the first time a
    /// button needs it, and no shown code sets it back to null.
    /// </summary>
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

    /// <summary>
    /// This array contains references to the standard toolbar buttons; AddButton rebuilds it from
    /// the static bitmaps after each add, as they may have been loaded by another toolbar.
    /// </summary>
    private Bitmap[,] bm = BitmapTable();

    /// <summary>
    /// Rows follow the enum order from StopFlow (0) to Print (12). Column 2 is filled only for
    /// SetLamp. Because this reads the statics, a bitmap that has not been loaded yet appears as
    /// null.
    /// </summary>
    private static Bitmap[,] BitmapTable()
    {
      return new Bitmap[,]
			{
				{ stopFlowDisabledBm, stopFlowBm, null },								// StopFlow
				{ changeFlowOffBm, changeFlowOnBm, null },								// ChangeFlow
				{ autoZeroBm, autoZeroBm, null },										// AutoZero
				{ singleWavelengthBm, dualWavelengthBm, null },							// ChangeWavelengthMode
				{ setLampOffBm, setLampOnBm, setLampErrorBm },							// SetLamp
				{ scanSampleOrganizerBm, scanSampleOrganizerBm, null },					// ScanSampleOrganizer
				{ returnHomeBm, returnHomeBm, null },									// ReturnHome
				{ activateSchematicOffBm, activateSchematicOnBm, null },				// ActivateSchematic
				{ plotRealtimeUpdateOffBm, plotRealtimeUpdateOnBm, null },				// PlotRealtimeUpdate
				{ plotFullViewBm, plotFullViewBm, null },								// PlotFullView
				{ plotZoomBm, plotZoomBm, null },										// PlotZoomOut
				{ refreshBm, refreshBm, null },
				{ printBm, printBm, null }
			};
    }

    /// <summary>
    /// Maps a user-defined button's tag to the Bitmap array given to AddButton. SetButtonImage(tag,
    /// index, instID) indexes into that array.
    /// </summary>
    private Hashtable bitmapTable = new Hashtable();

    /// <summary>
    /// Buttons in the order they were added. Every lookup below scans this list linearly.
    /// </summary>
    protected ArrayList buttonList = new ArrayList();

    /// <summary>
    /// Only derived classes can create an instance of this type.
    /// </summary>
    protected ConsoleToolBar()
    {
      // Uses 640 as the parent width and keeps the control's current height.
      this.InitializeProperties(640, this.Height);
    }

    public ConsoleToolBar(Size s, ConsoleToolBar.ToolButton[] buttons)
    {
      // Properties are set before any button is added, so every button is added to a toolbar that
      // is already styled and placed.
      this.InitializeProperties(s.Width, s.Height);
      this.AddButtons(buttons);
    }

    /// <summary>
    /// The toolbar is positioned from its parent's right edge, minus the X offset read from
    /// resources. The Top|Right anchor then keeps that distance when the parent resizes. Its height
    /// is set to the parent height, while its width stays as it was until auto-size changes it.
    /// </summary>
    private void InitializeProperties(int parentWidth, int parentHeight)
    {
      int fontIndex = 15;
      this.Name = "toolBar";
      this.TabIndex = 5000;

      this.Font = new Font(ConsoleStyles.Fonts[fontIndex].fontFamily, ConsoleStyles.Fonts[fontIndex].fontSize, ConsoleStyles.Fonts[fontIndex].fontStyle);
      this.ForeColor = ConsoleStyles.Fonts[fontIndex].color;

      string x = Resources.GetString("ToolBar_LocationOffsetX");
      string y = Resources.GetString("ToolBar_LocationOffsetY");
      // Convert.ToInt32 returns 0 for a null string and throws FormatException for text that is
      // not numeric.
      this.Location = new Point(parentWidth - Convert.ToInt32(x), Convert.ToInt32(y));

      this.Size = new Size(this.Width, parentHeight);
      this.Anchor = (AnchorStyles.Top | AnchorStyles.Right);

      this.Style = VisualStyle.IDE;
      this.Direction = Direction.Vertical;
      this.TextEdge = Crownwood.DotNetMagic.Controls.Command.TextEdge.Bottom;
      this.EqualButtonHorz = true;
      this.EqualButtonVert = true;

      this.EnableAutoSize = true;
    }

    /// <summary>
    /// Load bitmaps from the ElveZa.CommonForms assembly.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private Bitmap LoadBitmap(string name)
    {
			// Shortcut that always loads from the "ElveZa.CommonForms" assembly.
			return LoadBitmap("ElveZa.CommonForms", name);
    }

    public static Bitmap LoadBitmap(string assyPartialName, string name)
    {
      // Passes a fixed Point(39, 0) on to ResourceHelper.LoadBitmap together with the assembly and
      // resource name.
      return ResourceHelper.LoadBitmap(
        assyPartialName, name, 
        new Point(39, 0));
    }

		/// <summary>
		/// Add an user defined, stateful button to the toolbar.
		/// </summary>
		/// <param name="buttonBmps"></param>
		/// <param name="buttonText"></param>
		/// <param name="toolTip"></param>
		public void AddButton(Bitmap[] buttonBmps, string buttonText, string toolTip, string buttonTag)
		{
			// Assigning through the indexer replaces any array already stored under the same tag
			// instead of throwing.
			bitmapTable[buttonTag] = buttonBmps;

			ButtonCommand bc = new ButtonCommand(
				buttonBmps[0],
				buttonText,
				null,
				new EventHandler(OnToolClick)
				);

			// User-defined buttons start disabled. A later EnableButton, SetOffline or
			// SetExclusive call is needed to turn them on.
			bc.Enabled = false;
			bc.Tooltip = toolTip;
			bc.Tag = buttonTag;

			this.Commands.Add(bc);

			ButtonItem item = new ButtonItem();

			// The instance ID is taken once, from the tooltip as it is when the button is added.
			item.instID = this.IDFromToolTip(toolTip);
			item.command = bc;
			item.buttonType = ToolButton.UserDefined;

			this.buttonList.Add(item);
		}

    /// <summary>
    /// The switch picks the first image and label for a standard button and loads any shared
    /// bitmaps still missing. The code after it records the button.
    /// </summary>
    public void AddButton(ToolButton button, string toolTip, string buttonTag)
    {
      ButtonCommand bc = null;

      switch (button)
      {
        case ToolButton.Separator:
          this.Commands.Add(new SeparatorCommand());
          break;
        case ToolButton.StopFlow:
          // Each bitmap is loaded once and kept in a static shared by all toolbars; bm is rebuilt
          // from the statics after the switch.
          if (stopFlowBm == null)
          {
            stopFlowBm = this.LoadBitmap("ElveZa.Images.StopFlowTool_large.gif");
            this.bm[(int)ToolButton.StopFlow, 1] = stopFlowBm;
          }

          if (stopFlowDisabledBm == null)
          {
            stopFlowDisabledBm = this.LoadBitmap("ElveZa.Images.StopFlowToolDisabled_large.gif");
            this.bm[(int)ToolButton.StopFlow, 0] = stopFlowDisabledBm;
          }

          bc = new ButtonCommand(
            stopFlowBm,
            Resources.GetString("ToolBar_StopFlow"),
            null,
            new EventHandler(OnToolClick)
          );
          // StopFlow starts disabled and shows column 1 of its row. The other standard types start
          // on their column 0 image.
          bc.Enabled = false;
          break;

        case ToolButton.ChangeFlow:
          if (changeFlowOffBm == null)
          {
            changeFlowOffBm = this.LoadBitmap("ElveZa.Images.ChangeFlowToolOff_large.gif");
            this.bm[(int)ToolButton.ChangeFlow, 0] = changeFlowOffBm;
          }

          if (changeFlowOnBm == null)
          {
            changeFlowOnBm = this.LoadBitmap("ElveZa.Images.ChangeFlowToolOn_large.gif");
            this.bm[(int)ToolButton.ChangeFlow, 1] = changeFlowOnBm;
          }

          bc = new ButtonCommand(
            changeFlowOffBm,
            Resources.GetString("ToolBar_Flow"),
            null,
            new EventHandler(OnToolClick)
          );
          break;

        case ToolButton.AutoZero:
          if (autoZeroBm == null)
            autoZeroBm = this.LoadBitmap("ElveZa.Images.AutoZeroTool_large.gif");

          bc = new ButtonCommand(
            autoZeroBm,
            Resources.GetString("ToolBar_AutoZero"),
            null,
            new EventHandler(OnToolClick)
          );
          break;

        case ToolButton.ChangeWavelengthMode:
          if (singleWavelengthBm == null)
          {
            singleWavelengthBm = this.LoadBitmap("ElveZa.Images.SingleWavelengthTool.gif");
            this.bm[(int)ToolButton.ChangeWavelengthMode, 0] = singleWavelengthBm;
          }

          if (dualWavelengthBm == null)
          {
            dualWavelengthBm = this.LoadBitmap("ElveZa.Images.DualWavelengthTool.gif");
            this.bm[(int)ToolButton.ChangeWavelengthMode, 1] = dualWavelengthBm;
          }

          bc = new ButtonCommand(
            singleWavelengthBm,
            Resources.GetString("ToolBar_WavelengthMode"),
            null,
            new EventHandler(OnToolClick)
          );
          break;

        case ToolButton.SetLamp:
          if (setLampOffBm == null)
          {
            setLampOffBm = this.LoadBitmap("ElveZa.Images.LampOffTool_large.gif");
            this.bm[(int)ToolButton.SetLamp, 0] = setLampOffBm;
          }
          if (setLampOnBm == null)
          {
             setLampOnBm = this.LoadBitmap("ElveZa.Images.LampOnTool_large.gif");
            this.bm[(int)ToolButton.SetLamp, 1] = setLampOnBm;
          }
          if (setLampErrorBm == null)
          {
            setLampErrorBm = this.LoadBitmap("ElveZa.Images.LampErrorTool_large.gif");
            this.bm[(int)ToolButton.SetLamp, 2] = setLampErrorBm;
          }

          bc = new ButtonCommand(
            setLampOffBm,
            Resources.GetString("ToolBar_Lamp"),
            null,
            new EventHandler(OnToolClick)
            );
          break;

        case ToolButton.ScanSampleOrganizer:
          if (scanSampleOrganizerBm == null)
            scanSampleOrganizerBm = this.LoadBitmap("ElveZa.Images.ScanTool.gif");
          bc = new ButtonCommand(
            scanSampleOrganizerBm,
            Resources.GetString("ToolBar_Verify"),
            null,
            new EventHandler(OnToolClick)
          );
          break;

        case ToolButton.ReturnHome:
          if (returnHomeBm == null)
          {
            returnHomeBm = this.LoadBitmap("ElveZa.Images.SystemReturnTool.gif");
            this.bm[(int)ToolButton.ReturnHome, 0] = returnHomeBm;
            this.bm[(int)ToolButton.ReturnHome, 1] = returnHomeBm;
          }
          bc = new ButtonCommand(
            returnHomeBm,
            Resources.GetString("ToolBar_Home"),
            null,
            new EventHandler(OnToolClick)
          );
          break;

        case ToolButton.ActivateSchematic:
          if (activateSchematicOffBm == null)
          {
            activateSchematicOffBm = this.LoadBitmap("ElveZa.Images.ActivateOffTool_large.gif");
            this.bm[(int)ToolButton.ActivateSchematic, 0] = activateSchematicOffBm;
          }

          if (activateSchematicOnBm == null)
          {
            activateSchematicOnBm = this.LoadBitmap("ElveZa.Images.ActivateOnTool_large.gif");
            this.bm[(int)ToolButton.ActivateSchematic, 1] = activateSchematicOnBm;
          }

          bc = new ButtonCommand(
            activateSchematicOffBm,
            Resources.GetString("ToolBar_Control"),
            null,
            new EventHandler(OnToolClick)
          );
          // This tooltip is overwritten at the end of AddButton by the toolTip argument.
          // AddButtons passes the same resource text for this type.
          bc.Tooltip = Resources.GetString("ToolBar_ControlTooltip");
          break;

        case ToolButton.PlotRealtimeUpdate:
          if (plotRealtimeUpdateOffBm == null)
          {
            plotRealtimeUpdateOffBm = this.LoadBitmap("ElveZa.Images.RealTimeUpdateToolInactive.gif");
            this.bm[(int)ToolButton.PlotRealtimeUpdate, 0] = plotRealtimeUpdateOffBm;
          }

          if (plotRealtimeUpdateOnBm == null)
          {
            plotRealtimeUpdateOnBm = this.LoadBitmap("ElveZa.Images.RealTimeUpdateTool.gif");
            this.bm[(int)ToolButton.PlotRealtimeUpdate, 1] = plotRealtimeUpdateOnBm;
          }
          bc = new ButtonCommand(
            plotRealtimeUpdateOffBm,
            Resources.GetString("ToolBar_Realtime"),
            null,
            new EventHandler(OnToolClick)
          );
          break;

        case ToolButton.PlotFullView:
          if (plotFullViewBm == null)
          {
            plotFullViewBm = this.LoadBitmap("ElveZa.Images.ZoomOutFullTool.gif");
            this.bm[(int)ToolButton.PlotFullView, 0] = plotFullViewBm;
            this.bm[(int)ToolButton.PlotFullView, 1] = plotFullViewBm;
          }

          bc = new ButtonCommand(
            plotFullViewBm,
            Resources.GetString("ToolBar_FullView"),
            null,
            new EventHandler(OnToolClick)
          );
          break;

        case ToolButton.PlotZoomOut:
          if (plotZoomBm == null)
          {
            plotZoomBm = this.LoadBitmap("ElveZa.Images.ZoomPreviousTool.gif");
            this.bm[(int)ToolButton.PlotZoomOut, 0] = plotZoomBm;
            this.bm[(int)ToolButton.PlotZoomOut, 1] = plotZoomBm;
          }

          bc = new ButtonCommand(
            plotZoomBm,
            Resources.GetString("ToolBar_Unzoom"),
            null,
            new EventHandler(OnToolClick)
          );
          break;

        case ToolButton.Refresh:
          if (refreshBm == null)
          {
            refreshBm = this.LoadBitmap("ElveZa.Images.RefreshTool.gif");
            this.bm[(int)ToolButton.Refresh, 0] = refreshBm;
            this.bm[(int)ToolButton.Refresh, 1] = refreshBm;
          }

          bc = new ButtonCommand(
            refreshBm,
            Resources.GetString("ToolBar_Refresh"),
            null,
            new EventHandler(OnToolClick)
          );
          break;

        case ToolButton.Print:
          if (printBm == null)
          {
            printBm = this.LoadBitmap("ElveZa.Images.PrintTool.gif");
            this.bm[(int)ToolButton.Print, 0] = printBm;
            this.bm[(int)ToolButton.Print, 1] = printBm;
          }

          bc = new ButtonCommand(
            printBm,
            Resources.GetString("ToolBar_Print"),
            null,
            new EventHandler(OnToolClick)
          );
          break;
        case ToolButton.UserDefined:
          // Has no image and an empty label. The caller can supply both later through
          // SetButtonText and SetButtonImage(tag, Bitmap).
          bc = new ButtonCommand(null, "", null, new EventHandler(OnToolClick));
					break;
			}
      // Rebuilt on every call, including separators, so this toolbar's table also picks up bitmaps
      // loaded earlier by other toolbars.
      this.bm = BitmapTable();

      // Separators go into Commands only and never into buttonList, so no lookup can find them.
      if (button != ToolButton.Separator)
      {
        // bc stays null only for NumToolButtonTypes, which has no case. That type still gets a
        // list entry, but with no command.
        if (bc != null)
        {
          bc.Tooltip = toolTip;
          bc.Tag = buttonTag;

          this.Commands.Add(bc);
        }

        ButtonItem item = new ButtonItem();

        item.instID = this.IDFromToolTip(toolTip);

        item.buttonType = button;
        item.command = bc;

        this.buttonList.Add(item);
      }
    }

    public void AddButton(ToolButton button)
    {
      // Goes through AddButtons so the button gets its resource tooltip and its tag with a module
      // suffix.
      ToolButton[] buttons = { button };
      AddButtons(buttons);
    }

    public void AddButton(ToolButton button, bool allowDuplicate)
    {
      // With an empty instID, FindButton matches any item of this type. As a result,
      // allowDuplicate false adds the button only if none of that type exists yet.
      ButtonCommand buttonCommand = FindButton(button, "");
      if (allowDuplicate == true || buttonCommand == null)
      {
        AddButton(button);
      }
    }

    /// <summary>
    /// Add a toolbar button.
    /// </summary>
    public void AddButtons(ToolButton[] buttons)
    {
      // Neither variable is reset between iterations. An entry with no case below, such as
      // Separator, UserDefined or NumToolButtonTypes, keeps the tooltip and suffix of the entry
      // before it.
      string toolTip = "";
      string exclusive = "";

      for (int i = 0; i < buttons.Length; i++)
      {
        switch (buttons[i])
        {
          case ConsoleToolBar.ToolButton.Separator:
            break;
          case ConsoleToolBar.ToolButton.StopFlow:
            toolTip = Resources.GetString("ToolBar_StopFlowTooltip");
            exclusive = "ExclusivePump";
            break;
          case ConsoleToolBar.ToolButton.ChangeFlow:
            toolTip = Resources.GetString("ToolBar_FlowTooltip");
            exclusive = "Pump";
            break;
          case ConsoleToolBar.ToolButton.AutoZero:
            toolTip = Resources.GetString("ToolBar_AutoZeroTooltip");
            exclusive = "Detector";
            break;
          case ConsoleToolBar.ToolButton.ChangeWavelengthMode:
            toolTip = Resources.GetString("ToolBar_WavelengthModeTooltip");
            exclusive = "Detector";
            break;
          case ConsoleToolBar.ToolButton.SetLamp:
            toolTip = Resources.GetString("ToolBar_LampTooltip");
            exclusive = "Detector";
            break;
          case ConsoleToolBar.ToolButton.ScanSampleOrganizer:
            toolTip = Resources.GetString("ToolBar_VerifyTooltip");
            exclusive = "ScanSampleOrganizer";
            break;
          case ConsoleToolBar.ToolButton.ReturnHome:
            toolTip = Resources.GetString("ToolBar_HomeTooltip");
            exclusive = "ReturnHome";
            break;
          case ConsoleToolBar.ToolButton.ActivateSchematic:
            toolTip = Resources.GetString("ToolBar_ControlTooltip");
            exclusive = "ActivateSchematic";
            break;
          case ConsoleToolBar.ToolButton.PlotRealtimeUpdate:
            toolTip = Resources.GetString("ToolBar_RealtimeTooltip");
            exclusive = "ExclusivePlot";
            break;
          case ConsoleToolBar.ToolButton.PlotFullView:
            toolTip = Resources.GetString("ToolBar_FullViewTooltip");
            exclusive = "ExclusivePlot";
            break;
          case ConsoleToolBar.ToolButton.PlotZoomOut:
            toolTip = Resources.GetString("ToolBar_UnzoomTooltip");
            exclusive = "ExclusivePlot";
            break;
          case ConsoleToolBar.ToolButton.Refresh:
            toolTip = Resources.GetString("ToolBar_RefreshTooltip");
            exclusive = "ExclusiveRefresh";
            break;
          case ConsoleToolBar.ToolButton.Print:
            toolTip = Resources.GetString("ToolBar_PrintTooltip");
            exclusive = "ExclusivePrint";
            break;
        }

        // The type name and module word are joined by a space. For example, ChangeFlow gives
        // "ChangeFlow Pump" and StopFlow gives "StopFlow ExclusivePump". These suffixes are what
        // SetOffline and SetExclusive test.
        string buttonTag = ToolButtonToString(buttons[i]);
        if (exclusive.Length > 0)
          buttonTag = buttonTag + " " + exclusive;
        AddButton(buttons[i], toolTip, buttonTag);
      }
    }

    /// <summary>
    /// Returns "" for Separator, NumToolButtonTypes and UserDefined.
    /// </summary>
    private string ToolButtonToString(ToolButton b)
    {
      switch (b)
      {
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
      }

      return "";
    }

    /// <summary>
    /// Returns the command of the first item of type b that passes the instance test, or null if
    /// there is none.
    /// </summary>
    private ButtonCommand FindButton(ToolButton b, string instID)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        if (item.buttonType == b)
        {
          // An item matches in three cases: the caller passes an empty ID meaning any instance,
          // the IDs are equal, or the item is not yet bound to an instance.
          if (instID == string.Empty || item.instID == instID || item.instID == string.Empty)
            return item.command;
        }
      }
      return null;
    }

		private ButtonCommand FindButton(string buttonTag, string instID)
		{
			foreach (ButtonItem item in this.buttonList)
			{
				// Items with a null command are skipped, so the NumToolButtonTypes entry cannot
				// cause an exception here.
				if (item.command != null && (string)item.command.Tag == buttonTag)
				{
					if (instID == string.Empty || item.instID == instID || item.instID == string.Empty)
						return item.command;
				}
			}
			return null;
		}

    /// <summary>
    /// Enable/disable a toolbar button.
    /// </summary>
    /// <param name="b"></param>
    /// <param name="sw"></param>
    public void EnableButton(ToolButton b, bool sw)
    {
      // With an empty ID, the first item of that type is changed whatever its instance.
      this.EnableButton(b, sw, string.Empty);
    }

    public void EnableButton(ToolButton b, bool sw, string instID)
    {
      ButtonCommand bc = this.FindButton(b, instID);
      if (bc != null)
        bc.Enabled = sw;
    }

    public void EnableButton(string buttonTag, bool sw)
    {
      this.EnableButton(buttonTag, sw, string.Empty);
    }

    public void EnableButton(string buttonTag, bool sw, string instID)
    {
      ButtonCommand bc = this.FindButton(buttonTag, instID);
      if (bc != null)
        bc.Enabled = sw;
    }

    /// <summary>
    /// Unlike EnableButton, this sets every matching item, not just the first.
    /// </summary>
    public void SetButtonImage(ToolButton b, int index)
    {
      this.SetButtonImage(b, index, string.Empty);
    }

    public void SetButtonImage(ToolButton b, int index, string instID)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        if ((instID == string.Empty || item.instID == instID || item.instID == string.Empty) 
          && item.buttonType == b)
        {
          // index picks the column. Column 0 is the image most types start with, column 2 is
          // non-null only for SetLamp, and any index above 2 throws. A type with no row, such as
          // UserDefined, also throws. A null cell leaves the current image unchanged.
          Bitmap bitmap = this.bm[(int)item.buttonType, index];
          if (item.command != null && bitmap != null)
            item.command.Image = bitmap;
        }
      }
    }

    public void SetButtonImage(string tag, int index)
    {
      this.SetButtonImage(tag, index, string.Empty);
    }

		/// <summary>
		/// Sets the given bitmap directly on the first item with this tag and ignores instance IDs.
		/// The parameter hides the bm field.
		/// </summary>
		public void SetButtonImage(string tag, Bitmap bm)
		{
			foreach (ButtonItem item in this.buttonList)
			{
				if (item.command != null && (string)item.command.Tag == tag)
				{
					item.command.Image = bm;
					break;
				}
			}
		}
    
    public void SetButtonImage(string tag, int index, string instID)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        // Unlike the enum overload, an item whose instance ID is empty matches only when the
        // caller's ID is also empty.
        if ((instID == string.Empty || item.instID == instID)
          && item.command != null && (string)item.command.Tag == tag)
        {
          Bitmap bitmap = null;

          if (item.buttonType == ToolButton.UserDefined)
          {
            // For a UserDefined item, the tag must have been registered through the Bitmap[]
            // overload of AddButton, and index must lie within that array.
            Bitmap[] bitmaps = (Bitmap[])this.bitmapTable[tag];
            bitmap = bitmaps[index];
          }
          else
            bitmap = this.bm[(int)item.buttonType, index];

          if (item.command != null && bitmap != null)
            item.command.Image = bitmap;
        }
      }
    }

    public void SetButtonText(string buttonTag, string buttonText)
    {
      this.SetButtonText(buttonTag, buttonText, string.Empty);
    }

    public void SetButtonText(string buttonTag, string buttonText, string instID)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        // Changes the text of every item with this tag, not only the first.
        if ((string)item.command.Tag == buttonTag
          && (instID == string.Empty || item.instID == instID))
          item.command.Text = buttonText;
      }
    }

    public void SetButtonDelegate(ToolButton b, ToolButtonDelegate d)
    {
      this.SetButtonDelegate(b, d, string.Empty);
    }

    /// <summary>
    /// The first registration with a non-empty instID binds each still-unbound item of this type to
    /// that ID. For example, an item with ID "" and a call with "A" ends with ID "A" and the table
    /// {"A": d}. A later call with "B" no longer matches that item.
    /// </summary>
    public void SetButtonDelegate(ToolButton b, ToolButtonDelegate d, string instID)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        if (item.buttonType == b
          && (item.instID == string.Empty || item.instID == instID))
        {
          if (item.instID == string.Empty)
            item.instID = instID;

          // Hashtable.Add throws ArgumentException if this item already has a delegate under the
          // same instID.
          item.OnToolButton.Add(instID, d);
        }
      }
    }

    public void SetButtonDelegate(string buttonTag, ToolButtonDelegate d)
    {
      this.SetButtonDelegate(buttonTag, d, string.Empty);
    }

    /// <summary>
    /// Same binding rules as the enum overload, but items are chosen by their Tag string.
    /// </summary>
    public void SetButtonDelegate(string buttonTag, ToolButtonDelegate d, string instID)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        if ((string)item.command.Tag == buttonTag
          && (item.instID == string.Empty || item.instID == instID))
        {
          if (item.instID == string.Empty)
            item.instID = instID;

          item.OnToolButton.Add(instID, d);
        }
      }
    }

    /// <summary>
    /// No instance filter applies here. OnToolClick parses the instance ID from the current
    /// tooltip, so changing the tooltip also changes which items a click reaches.
    /// </summary>
    public void SetButtonTooltip(ToolButton b, string toolTip)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        if (item.buttonType == b)
          item.command.Tooltip = toolTip;
      }
    }

    public void SetButtonTooltip(string buttonTag, string toolTip)
    {
      this.SetButtonTooltip(buttonTag, toolTip, string.Empty);
    }

    public void SetButtonTooltip(string buttonTag, string toolTip, string instID)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        if ((string)item.command.Tag == buttonTag
          && (instID == string.Empty || item.instID == instID))
          item.command.Tooltip = toolTip;
      }
    }

    /// <summary>
    /// A new tag changes how the tag-based lookups and suffix tests in SetOffline and SetExclusive
    /// see this item. The bitmapTable entry stays under the old tag.
    /// </summary>
    public void SetButtonTag(ToolButton b, string tag)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        if (item.buttonType == b)
          item.command.Tag = tag;
      }
    }

    /// <summary>
    /// Every command whose tag ends with module is switched. For example, SetOffline("Pump", true)
    /// disables both "ChangeFlow Pump" and "StopFlow ExclusivePump".
    /// </summary>
    public void SetOffline(string module, bool sw)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        if (item.command != null)
        {
          string tag = (string)item.command.Tag;
          if (tag.EndsWith(module))
            item.command.Enabled = !sw;
        }
      }
    }

    public void SetOffline(string module, bool swOffline, bool swExclusive)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        if (item.command != null)
        {
          string tag = (string)item.command.Tag;
          // The Exclusive test must come first, because "StopFlow ExclusivePump" also ends with
          // "Pump". With swOffline false and swExclusive true, StopFlow stays enabled and
          // ChangeFlow is disabled.
          if (tag.EndsWith("Exclusive" + module))
            item.command.Enabled = !swOffline;
          else if (tag.EndsWith(module))
            item.command.Enabled = !swOffline && !swExclusive;
        }
      }
    }

    public void SetExclusive(string module, bool sw)
    {
      foreach (ButtonItem item in this.buttonList)
      {
        if (item.command != null)
        {
          string tag = (string)item.command.Tag;
          // Switches only the plain-suffix buttons. SetExclusive("Pump", true) disables
          // "ChangeFlow Pump" and leaves "StopFlow ExclusivePump" as it was.
          if (tag.EndsWith(module) && !tag.EndsWith("Exclusive" + module))
            item.command.Enabled = !sw;
        }
      }
    }

    /// <summary>
    /// Applies the resources stored for this type under "$this", names the control and turns
    /// auto-sizing off inside a BeginInit/EndInit and SuspendLayout/ResumeLayout bracket.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsoleToolBar));
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.EnableAutoSize = false;
      this.Name = "ConsoleToolBar";
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Lets derived classes read the event's delegate list, which only this class can invoke
    /// directly.
    /// </summary>
    protected EventHandler TheToolButtonClick
    {
      get
      {
        return this.ToolButtonClick;
      }
    }

    /// <summary>
    /// Event handler for every ButtonCommand created here. The instance ID is parsed from the
    /// clicked command's current tooltip. Each item with the same Tag is then visited, and its
    /// delegate and ToolButtonClick run when the IDs match or the parsed ID is empty.
    /// </summary>
    protected virtual void OnToolClick(object sender, EventArgs e)
    {
      ButtonCommand c = (ButtonCommand)sender;
      string id = this.IDFromToolTip(c.Tooltip);

      foreach (ButtonItem item in this.buttonList)
      {
        // Both Tags are typed as object, so == compares references. The clicked command always
        // matches its own item, but another item whose tag is an equal but separate string does
        // not.
        if (item.command.Tag == c.Tag)
        {
          if (id == item.instID || id == string.Empty)
          {
						if (item.OnToolButton.Count > 0)
						{
							// The break stops after one delegate. If an item holds more than one
							// key, for example "" and "A", which one runs depends on the
							// Hashtable's enumeration order.
							foreach (ToolButtonDelegate eh in item.OnToolButton.Values)
							{
								// Passes the item's bound instance ID, which may differ from the
								// parsed ID when that is empty.
								eh(sender, new ToolButtonEventArgs(item.instID));
								break;
							}
						}

            if (this.ToolButtonClick != null)
              this.ToolButtonClick(sender, e);
          }
        }
      }
    }

    protected string IDFromToolTip(string inToolTip)
    {
      // Returns the tooltip text before the first occurrence of the "COLUMN" resource string. For
      // example, if that string starts at index 4, the first four characters become the ID. A
      // match at index 0 or no match gives an empty ID.
      int i = inToolTip.IndexOf(Resources.GetString("COLUMN"));
      if (i > 0)
        return inToolTip.Substring(0, i);

      return string.Empty;
    }
  }
}
