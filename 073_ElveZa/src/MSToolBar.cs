/*
 * Builds a vertical toolbar of predefined and user-defined buttons and lets callers change each
 * button's image, enabled state, text, tooltip and click handler later. Each added button becomes
 * a ButtonCommand on the control and a ButtonItem in buttonList, and every lookup and setter scans
 * that list. A button is found by its ToolButton kind or its tag string, and can be narrowed by an
 * instance ID taken from the text before the first colon of its tooltip. Button images are loaded
 * once into static fields and the static bm table, so AddButton for a kind must run before
 * SetButtonImage can show that kind's other images. Predefined tags end in a module name, which
 * SetOffline and SetExclusive match by suffix to switch groups of buttons. Clicks go through
 * OnToolClick to the per-button delegate and then to ToolButtonClick subscribers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Controls.Command;

namespace ElveZa
{
	/// <summary>
	/// Summary description for MSToolBar.
	/// </summary>
	public class MSToolBar : Crownwood.DotNetMagic.Controls.ToolControl
	{

//=====================================================================================
// Public Data types:

		// The various buttons that we can display on the toolbar
		public enum ToolButton
		{
			/// <summary>
			/// Each value from 0 to 12 is also a row index into bm, so the order of these members
			/// must stay in step with the rows of bm.
			/// </summary>
			StopFlow						= 0,
			ChangeFlow						= 1,
			AutoZero						= 2,
			ChangeWavelengthMode		    = 3,
			SetLamp							= 4,
			ScanSampleOrganizer				= 5,
			ReturnHome						= 6,
			ActivateSchematic				= 7,
			PlotRealtimeUpdate				= 8,
			PlotFullView					= 9,
			PlotZoomOut						= 10,
			Refresh							= 11,
			Print							= 12,

			/// <summary>
			/// Count of predefined kinds, equal to the number of rows in bm. AddButton has no case
			/// for it.
			/// </summary>
			NumToolButtonTypes	= 13,

			/// <summary>
			/// Separator and UserDefined lie outside the rows of bm. A Separator is added as a
			/// SeparatorCommand and never enters buttonList.
			/// </summary>
			Separator						= 14,

			/// <summary>
			/// Marks buttons made by the bitmap-array AddButton overload, whose images come from
			/// bitmapTable rather than bm.
			/// </summary>
			UserDefined						= 15	// do not move
		}

		// Event handler class
		public delegate void MSToolButtonDelegate(object sender, System.EventArgs e);


//=====================================================================================
// Private data types:

		// Private button list
		private class ButtonItem
		{
			/// <summary>
			/// Kind used by the ToolButton overloads. It is UserDefined for buttons added with
			/// their own bitmaps.
			/// </summary>
			public ToolButton						buttonType;
			/// <summary>
			/// The command on the control. Its Tag string is the key for the tag overloads,
			/// SetOffline, SetExclusive and OnToolClick.
			/// </summary>
			public ButtonCommand 					command;
			/// <summary>
			/// Optional per-button handler, set by SetButtonDelegate. OnToolClick calls it before
			/// ToolButtonClick subscribers, and null means no handler.
			/// </summary>
			public MSToolButtonDelegate 			OnToolButton;
			/// <summary>
			/// Text before the first colon of the tooltip given at creation, or empty. It stays
			/// fixed even if the tooltip changes later.
			/// </summary>
			public string							instID;
		}

//=====================================================================================
// Public data objects

		// private event mechanism
		private System.EventHandler p;
		/// <summary>
		/// Subscribers collect in the backing delegate p. Add and remove are Synchronized, so they
		/// lock on this toolbar instance and concurrent subscriptions are serialized. OnToolClick
		/// invokes p with the clicked ButtonCommand as sender.
		/// </summary>
		public event System.EventHandler ToolButtonClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				p = (System.EventHandler) System.Delegate.Combine(p, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				p = (System.EventHandler) System.Delegate.Remove(p, value);
			}
		}

//=====================================================================================
// private data objects

		// resource images for each button
		static Bitmap stopFlowBm			= null;
		static Bitmap stopFlowDisabledBm	= null;
		static Bitmap changeFlowOnBm		= null;
		static Bitmap changeFlowOffBm		= null;
		static Bitmap autoZeroBm			= null;
		static Bitmap singleWavelengthBm	= null;
		static Bitmap dualWavelengthBm		= null;

		/// <summary>
		/// SetLamp alone has three images (off, on and error), filling all three columns of its bm
		/// row.
		/// </summary>
		static Bitmap setLampOffBm			= null;
		static Bitmap setLampOnBm			= null;
		static Bitmap setLampErrorBm		= null;
		static Bitmap scanSampleOrganizerBm	= null;
		static Bitmap returnHomeBm			= null;
		static Bitmap activateSchematicOffBm		= null;
		static Bitmap activateSchematicOnBm			= null;
		static Bitmap plotRealtimeUpdateOnBm		= null;
		static Bitmap plotRealtimeUpdateOffBm		= null;
		static Bitmap plotFullViewBm		= null;
		static Bitmap plotZoomBm			= null;
		static Bitmap refreshBm				= null;
		static Bitmap printBm				= null;

		// an array of these bitmaps for ease of setting the state
		static Bitmap[,] bm = new Bitmap[,]
		{
			{stopFlowDisabledBm,
				stopFlowBm, null},
			{changeFlowOffBm,
				changeFlowOnBm, null},
			{autoZeroBm,
				autoZeroBm, null},
			{singleWavelengthBm,
				dualWavelengthBm, null},
			{setLampOffBm,
				setLampOnBm,
				setLampErrorBm},
			{scanSampleOrganizerBm,scanSampleOrganizerBm, null},
			{returnHomeBm, returnHomeBm, null},
			{activateSchematicOffBm, activateSchematicOnBm, null},
			{plotRealtimeUpdateOffBm, plotRealtimeUpdateOnBm, null},
			{plotFullViewBm, plotFullViewBm, null},
			{plotZoomBm, plotZoomBm, null},
			{refreshBm, refreshBm, null},
			{printBm, printBm, null}
		};

		// Button images for any user-defined buttons.
		Hashtable bitmapTable = new Hashtable();

		// list of buttons we are currently displaying
		ArrayList buttonList = new ArrayList();

//=====================================================================================
// public methods
		
		MSToolBar( ) 
		{
			// Lays the bar out for a parent 640 pixels wide. It then replaces the Top|Right anchor
			// set by InitializeProperties with Top|Bottom|Right.
			InitializeProperties(640, this.Height);
			Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
		}

		public MSToolBar(Size s)
		{
			// Keeps the Top|Right anchor from InitializeProperties and adds no buttons. Callers
			// add them later with AddButton or AddButtons.
			InitializeProperties(s.Width,
				s.Height);
		}
		
		public MSToolBar(Size s, ToolButton[] buttons)
		{
			InitializeProperties(s.Width,
				s.Height);
			// Buttons are added after the layout properties are set. Anchor then gains Bottom, so
			// the bar follows the parent's height.
			AddButtons(buttons);
			Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
		}

		/// <summary>
		/// Initial call to populate location, styles etc.
		/// </summary>
		private void InitializeProperties(int parentWidth,
			int parentHeight)
		{
			Name = "toolBar";
			TabIndex = 5000;

			// Entry 15 of ConsoleStyles.Fonts supplies the font family, size, style and color.
			int style = 15;

			Font = new Font(ConsoleStyles.Fonts[style].fontFamily,ConsoleStyles.Fonts[style].fontSize,
				ConsoleStyles.Fonts[style].fontStyle);
			ForeColor = ConsoleStyles.Fonts[style].color;

			string locationOffsetX = Resources.GetString("ToolBar_LocationOffsetX");
			string locationOffsetY = Resources.GetString("ToolBar_LocationOffsetY");
			// X is counted back from the parent's right edge. With parentWidth 640 and no
			// ToolBar_LocationOffsetX resource, x = 640 - 54 = 586, and Y is the offset itself, 64
			// by default. A resource value that is present must be integer text, or
			// Convert.ToInt32 throws FormatException.
			Location = new Point(parentWidth - System.Convert.ToInt32(string.IsNullOrEmpty(locationOffsetX) ? "54" : locationOffsetX), 
								 System.Convert.ToInt32(string.IsNullOrEmpty(locationOffsetY) ? "64" : locationOffsetY));
			
			// Height follows the parent, while width keeps the control's current value.
			Size = new Size(Width, parentHeight);
			Anchor = AnchorStyles.Top | AnchorStyles.Right;

			Style = Crownwood.DotNetMagic.Common.VisualStyle.System;
			// Buttons stack from top to bottom with their text under the image, and are sized
			// alike in both directions.
			Direction = Crownwood.DotNetMagic.Common.Direction.Vertical;
			TextEdge = Crownwood.DotNetMagic.Controls.Command.TextEdge.Bottom;
			EqualButtonHorz = true;
			EqualButtonVert = true;
			EnableAutoSize = true;
			
		}

		/// <summary>
		/// load bitmap from resource. 
		/// </summary>
		static Bitmap LoadBitmap(string name)
		{
			// The one-argument form always reads from the ElveZa.CommonForms assembly.
			return LoadBitmap("ElveZa.CommonForms",name);
		}

		public static Bitmap LoadBitmap(string assyPartialName,
			string name)
		{
			// The public form lets callers load user-defined button images from another assembly.
			// Both forms pass the same Point to ResourceHelper.LoadBitmap.
			return ResourceHelper.LoadBitmap(assyPartialName,
				name,
				new Point(39,0));
		}

		/// <summary>
		/// this method is to allow a user-defined command to be defined for a tool control
		/// </summary>
		public void AddButton(Bitmap[] buttonBmps,
			string buttonText,
			string toolTip,
			string buttonTag)
		{
			// put the array in the hashtable
			bitmapTable[buttonTag] = buttonBmps;

			// make a button command from the bitmap
			ButtonCommand bc =
				new ButtonCommand( buttonBmps[0],
				buttonText,
				null,
				new EventHandler(this.OnToolClick));

			// The array is stored in bitmapTable under buttonTag, replacing any earlier array with
			// that tag. Its entry 0 is the initial image, so it needs at least one entry, and
			// SetButtonImage(tag, index) later picks other entries. The button starts disabled
			// until EnableButton is called with its tag.
			bc.Enabled = false;
			bc.Tooltip = toolTip;
			bc.Tag = buttonTag;

			// add the command to the toolbar
			Commands.Add(bc);

			// add the bc object to an array so we can find it
			// later when we need to change its state
			ButtonItem b = new ButtonItem();
			// A tooltip such as "Pump2: Set flow" gives the instance ID "Pump2". The instID
			// overloads use this ID to tell apart buttons that share a tag.
			b.instID = IDFromToolTip(toolTip);
			b.command = bc;
			b.buttonType = MSToolBar.ToolButton.UserDefined;
			buttonList.Add(b);
		}

		public void AddButton(ToolButton button,
			string toolTip,
			string buttonTag)
		{
			// bc stays null until a case below builds it. A Separator returns early and is never
			// recorded, so no lookup can find it.
			ButtonCommand bc = null;

			switch(button)
			{
				case ToolButton.Separator:
				{
					SeparatorCommand sc = new SeparatorCommand();
					Commands.Add(sc);
					return;
				}
				case ToolButton.StopFlow:
				{
					// load bitmaps
					if(stopFlowBm == null)
					{
						stopFlowBm = LoadBitmap("ElveZa.Images.StopFlowTool_large.gif");
						// The bitmaps are static and load on first use by any toolbar. Each load
						// is also written into bm, because bm was filled while these fields were
						// still null and does not follow later assignments. Column 0 holds the off
						// or disabled image and column 1 the on or enabled image.
						bm[(int)MSToolBar.ToolButton.StopFlow,1] = stopFlowBm;
					}
					if(stopFlowDisabledBm == null)
					{
						stopFlowDisabledBm = LoadBitmap("ElveZa.Images.StopFlowToolDisabled_large.gif");
						bm[(int)MSToolBar.ToolButton.StopFlow,0] = stopFlowDisabledBm;
					}
					bc = new ButtonCommand( stopFlowBm,
						Resources.GetString("ToolBar_StopFlow"),
						null,
						new EventHandler(this.OnToolClick));
					// Only StopFlow is set disabled here. The other predefined buttons keep the
					// ButtonCommand default.
					bc.Enabled = false;
					break;
				}
				case ToolButton.ChangeFlow:
				{
					// load bitmaps
					if(changeFlowOffBm == null)
					{
						changeFlowOffBm = LoadBitmap("ElveZa.Images.ChangeFlowToolOff_large.gif");
						bm[(int)MSToolBar.ToolButton.ChangeFlow,0] = changeFlowOffBm;
					}
					if(changeFlowOnBm == null)
					{
						changeFlowOnBm = LoadBitmap("ElveZa.Images.ChangeFlowToolOn_large.gif");
						bm[(int)MSToolBar.ToolButton.ChangeFlow,1] = changeFlowOnBm;
					}
					bc = new ButtonCommand( changeFlowOffBm,
						Resources.GetString("ToolBar_Flow"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}

				case ToolButton.AutoZero:
				{
					// load bitmaps
					if(autoZeroBm == null)
					{
						// This image is not written into bm, so the AutoZero row stays null and
						// SetButtonImage leaves its image as it is.
						autoZeroBm = LoadBitmap("ElveZa.Images.AutoZeroTool_large.gif");
					}
					bc = new ButtonCommand( autoZeroBm,
						Resources.GetString("ToolBar_AutoZero"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}

				case ToolButton.ChangeWavelengthMode:
				{
					if(singleWavelengthBm == null)
					{
						singleWavelengthBm = LoadBitmap("ElveZa.Images.SingleWavelengthTool.gif");
						bm[(int)MSToolBar.ToolButton.ChangeWavelengthMode,0] = singleWavelengthBm;
					}
					if(dualWavelengthBm == null)
					{
						dualWavelengthBm = LoadBitmap("ElveZa.Images.DualWavelengthTool.gif");
						bm[(int)MSToolBar.ToolButton.ChangeWavelengthMode,1] = dualWavelengthBm;
					}
					bc = new ButtonCommand( singleWavelengthBm,
						Resources.GetString("ToolBar_WavelengthMode"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}

				case ToolButton.SetLamp:
				{
					if(setLampOffBm == null)
					{
						setLampOffBm = LoadBitmap("ElveZa.Images.LampOffTool_large.gif");
						bm[(int)MSToolBar.ToolButton.SetLamp,0] = setLampOffBm;
					}
					if(setLampOnBm == null)
					{
						setLampOnBm = LoadBitmap("ElveZa.Images.LampOnTool_large.gif");
						bm[(int)MSToolBar.ToolButton.SetLamp,1] = setLampOnBm;
					}
					if(setLampErrorBm == null)
					{
						setLampErrorBm = LoadBitmap("ElveZa.Images.LampErrorTool_large.gif");
						// Column 2 is filled only for SetLamp. Index 2 on any other kind finds
						// null and changes nothing.
						bm[(int)MSToolBar.ToolButton.SetLamp,2] = setLampErrorBm;
					}
					bc = new ButtonCommand( setLampOffBm,
						Resources.GetString("ToolBar_Lamp"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}

				case ToolButton.ScanSampleOrganizer:
				{
					// load bitmaps
					if(scanSampleOrganizerBm == null)
					{
						// As with AutoZero, this row of bm stays null, so SetButtonImage does not
						// change this button.
						scanSampleOrganizerBm = LoadBitmap("ElveZa.Images.ScanTool.gif");
					}
					bc = new ButtonCommand( scanSampleOrganizerBm,
						Resources.GetString("ToolBar_Verify"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}
				case ToolButton.ReturnHome:
				{
					// load bitmaps
					if(returnHomeBm == null)
					{
						// A kind with a single image stores it in both columns, so index 0 and
						// index 1 both show it.
						returnHomeBm = LoadBitmap("ElveZa.Images.SystemReturnTool.gif");
						bm[(int)MSToolBar.ToolButton.ReturnHome,0] = returnHomeBm;
						bm[(int)MSToolBar.ToolButton.ReturnHome,1] = returnHomeBm;
					}
					bc = new ButtonCommand( returnHomeBm,
						Resources.GetString("ToolBar_Home"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}
				case ToolButton.ActivateSchematic:
				{
					// load bitmaps
					if(activateSchematicOffBm == null)
					{
						activateSchematicOffBm = LoadBitmap("ElveZa.Images.ActivateOffTool_large.gif");
						bm[(int)MSToolBar.ToolButton.ActivateSchematic,0] = activateSchematicOffBm;
					}
					if(activateSchematicOnBm == null)
					{
						activateSchematicOnBm = LoadBitmap("ElveZa.Images.ActivateOnTool_large.gif");
						bm[(int)MSToolBar.ToolButton.ActivateSchematic,1] = activateSchematicOnBm;
					}
					bc = new ButtonCommand( activateSchematicOffBm,
						Resources.GetString("ToolBar_Control"),
						null,
						new EventHandler(this.OnToolClick));
					bc.Tooltip = Resources.GetString("ToolBar_ControlTooltip");
					break;
				}
				case ToolButton.PlotRealtimeUpdate:
				{
					// load bitmaps
					if(plotRealtimeUpdateOffBm == null)
					{
						plotRealtimeUpdateOffBm = LoadBitmap("ElveZa.Images.RealTimeUpdateToolInactive.gif");
						bm[(int)MSToolBar.ToolButton.PlotRealtimeUpdate,0] = plotRealtimeUpdateOffBm;
					}
					if(plotRealtimeUpdateOnBm == null)
					{
						plotRealtimeUpdateOnBm = LoadBitmap("ElveZa.Images.RealTimeUpdateTool.gif");
						bm[(int)MSToolBar.ToolButton.PlotRealtimeUpdate,1] = plotRealtimeUpdateOnBm;
					}
					bc = new ButtonCommand( plotRealtimeUpdateOffBm,
						Resources.GetString("ToolBar_Realtime"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}
				case ToolButton.PlotFullView:
				{
					// load bitmaps
					if(plotFullViewBm == null)
					{
						plotFullViewBm = LoadBitmap("ElveZa.Images.ZoomOutFullTool.gif");
						bm[(int)MSToolBar.ToolButton.PlotFullView,0] = plotFullViewBm;
						bm[(int)MSToolBar.ToolButton.PlotFullView,1] = plotFullViewBm;
					}
					bc = new ButtonCommand( plotFullViewBm,
						Resources.GetString("ToolBar_FullView"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}
				case ToolButton.PlotZoomOut:
				{
					// load bitmaps
					if(plotZoomBm == null)
					{
						plotZoomBm = LoadBitmap("ElveZa.Images.ZoomPreviousTool.gif");
						bm[(int)MSToolBar.ToolButton.PlotZoomOut,0] = plotZoomBm;
						bm[(int)MSToolBar.ToolButton.PlotZoomOut,1] = plotZoomBm;
					}
					bc = new ButtonCommand( plotZoomBm,
						Resources.GetString("ToolBar_Unzoom"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}
				case ToolButton.Refresh:
				{
					// load bitmaps
					if(refreshBm == null)
					{
						refreshBm = LoadBitmap("ElveZa.Images.RefreshTool.gif");
						bm[(int)MSToolBar.ToolButton.Refresh,0] = refreshBm;
						bm[(int)MSToolBar.ToolButton.Refresh,1] = refreshBm;
					}
					bc = new ButtonCommand( refreshBm,
						Resources.GetString("ToolBar_Refresh"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}
				case ToolButton.Print:
				{
					// load bitmaps
					if(printBm == null)
					{
						printBm = LoadBitmap("ElveZa.Images.PrintTool.gif");
						bm[(int)MSToolBar.ToolButton.Print,0] = printBm;
						bm[(int)MSToolBar.ToolButton.Print,1] = printBm;
					}
					bc = new ButtonCommand( printBm,
						Resources.GetString("ToolBar_Print"),
						null,
						new EventHandler(this.OnToolClick));
					break;
				}
			}
			// Each non-separator command gets the caller's tooltip and tag and is added to the
			// control. It is then recorded with its kind and instance ID so the lookups below can
			// reach it.
			if(button != MSToolBar.ToolButton.Separator)
			{
				bc.Tooltip = toolTip;
				bc.Tag = buttonTag;
				// add the command to the toolbar
				Commands.Add(bc);

				// add the bc object to an array so we can find it
				// later when we need to change its state
				ButtonItem b = new ButtonItem();
				b.instID = IDFromToolTip(toolTip);
				b.buttonType = button;
				b.command = bc;
				buttonList.Add(b);
			}
		}

		/// <summary>
		/// this method adds a single predefined button to the tool control
		/// </summary>
		/// <param name="button"></param>
		public void AddButton(	ToolButton button)
		{
			// Wraps the single kind in an array so it gets the same tooltip and tag that
			// AddButtons assigns.
			ToolButton[] buttons = 
			{
				button
			};

			AddButtons(buttons);
		}


		public void AddButtons(	ToolButton[] buttons)
		{
			// toolTip and ins are declared outside the loop, so a Separator, which has no case
			// here, keeps the previous values. AddButton ignores them for a Separator.
			string toolTip = "";
			string ins = "";
			for(int i = 0; i < buttons.Length; i++)   
			{
				switch(buttons[i])
				{			
					case ToolButton.StopFlow:
						toolTip = Resources.GetString("ToolBar_StopFlowTooltip");
						ins = "ExclusivePump";
						break;
					case ToolButton.ChangeFlow:
						toolTip = Resources.GetString("ToolBar_FlowTooltip");
						ins = "Pump";
						break;
					case ToolButton.AutoZero:
						toolTip = Resources.GetString("ToolBar_AutoZeroTooltip");
						ins = "Detector";
						break;
					case ToolButton.ChangeWavelengthMode:
						toolTip = Resources.GetString("ToolBar_WavelengthModeTooltip");
						ins = "Detector";
						break;
					case ToolButton.SetLamp:
						toolTip = Resources.GetString("ToolBar_LampTooltip");
						ins = "Detector";
						break;
					case ToolButton.ScanSampleOrganizer:
						toolTip = Resources.GetString("ToolBar_VerifyTooltip");
						ins = "ScanSampleOrganizer";
						break;
					case ToolButton.ReturnHome:
						toolTip = Resources.GetString("ToolBar_HomeTooltip");
						ins = "ReturnHome";
						break;
					case ToolButton.ActivateSchematic:
						toolTip = Resources.GetString("ToolBar_ControlTooltip");
						ins = "ActivateSchematic";
						break;
					case ToolButton.PlotRealtimeUpdate:
						toolTip = Resources.GetString("ToolBar_RealtimeTooltip");
						ins = "ExclusivePlot";
						break;
					case ToolButton.PlotFullView:
						toolTip = Resources.GetString("ToolBar_FullViewTooltip");
						ins = "ExclusivePlot";
						break;
					case ToolButton.PlotZoomOut:
						toolTip = Resources.GetString("ToolBar_UnzoomTooltip");
						ins = "ExclusivePlot";
						break;
					case ToolButton.Refresh:
						toolTip = Resources.GetString("ToolBar_RefreshTooltip");
						ins = "ExclusiveRefresh";
						break;
					case ToolButton.Print:
						toolTip = Resources.GetString("ToolBar_PrintTooltip");
						ins = "ExclusivePrint";
						break;
				}
				// The tag is the kind's name plus a space and the module suffix. For example,
				// ChangeFlow gives "ChangeFlow Pump" and StopFlow gives "StopFlow ExclusivePump",
				// and SetOffline and SetExclusive match on that suffix.
				StringBuilder s = new StringBuilder(ToolButtonToString(buttons[i]));
				if(!string.IsNullOrEmpty(ins))
				{
					s.Append(" ");
					s.Append(ins);
				}
				AddButton(buttons[i],toolTip,s.ToString());
			}
		}

		/// <summary>
		/// Each name equals its enum member name. A kind with no case, such as Separator, gives an
		/// empty string.
		/// </summary>
		static string ToolButtonToString(ToolButton b)
		{
			switch(b)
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

		//=====================================================================================
		// private accessor methods
		//
		/// <summary>
		/// this method finds the Button that matches a toolbar ToolButton.
		/// This is the prefered method to find a Button
		/// </summary>
		ButtonCommand FindButton(ToolButton b,
			string instID)
		{
			// Only the first match is returned, so EnableButton by kind changes a single button
			// even when several share that kind. An item matches when either instance ID is empty
			// or the two are equal.
			foreach(ButtonItem bb in buttonList)
			{
				if(bb.buttonType == b)
				{
					if(String.IsNullOrEmpty(instID) ||
							String.IsNullOrEmpty(bb.instID) ||
							bb.instID == instID)
						return(bb.command);
				}
			}
			return(null);
		}
		
		/// <summary>
		/// this method finds the button that matches a tag. This should only be used for 
		/// user-defined toolbars
		/// </summary>
		ButtonCommand FindButton(string buttonTag, string instID)
		{
			foreach(ButtonItem bb in buttonList)
			{
				// Tag is cast to string, so == compares text, and a null Tag never equals a
				// non-null buttonTag.
				if(((string)bb.command.Tag) == buttonTag)
				{
					if(String.IsNullOrEmpty(instID) ||
							String.IsNullOrEmpty(bb.instID) ||
							bb.instID == instID)
						return(bb.command);
				}
			}
			return(null);
		}

		public void EnableButton(ToolButton b,
			bool sw)
		{
			// An empty instID matches the first button of that kind, whatever its instance ID.
			EnableButton(b, sw, String.Empty);
		}

		public void EnableButton(ToolButton b,
			bool sw,
			String instID)
		{
			// An unknown kind or instance leaves every button unchanged.
			ButtonCommand bc = FindButton(b, instID);
			if(bc != null)
			{
				bc.Enabled = sw;
			}
		}

		public void EnableButton(string buttonTag,
			bool sw)
		{
			EnableButton(buttonTag, sw, String.Empty);
		}

		public void EnableButton(string buttonTag,
			bool sw,
			string instID)
		{
			ButtonCommand bc = FindButton(buttonTag, instID);
			if(bc != null)
			{
				bc.Enabled = sw;
			}
		}
		
		public	void SetButtonImage(ToolButton b,
			int index)
		{
			SetButtonImage(b, index, String.Empty);
		}

		public	void SetButtonImage(ToolButton b,
			int index,
			string instID)
		{
			
			// Unlike EnableButton, every matching item is updated. The index picks a bm column: 0
			// is off, 1 is on and 2 is error (SetLamp only), and a null entry leaves the current
			// image. For example, SetButtonImage(SetLamp, 2) after SetLamp was added shows the
			// error bitmap.
			foreach(ButtonItem bi in buttonList)
			{
				if(String.IsNullOrEmpty(instID) || 
					bi.instID == instID || String.IsNullOrEmpty(bi.instID))
				{
					if(bi.buttonType == b)
					{
						// The row is the kind's enum value, and the table has 13 rows and 3
						// columns.
						Bitmap bm2 = bm[(int)bi.buttonType,index];
						if(bm2 != null)
						{
							bi.command.Image = bm2;
						}
					}
				}
			}
		}

		public	void SetButtonImage(string tag,
			int index)
		{
			SetButtonImage(tag, index, String.Empty);
		}

		public	void SetButtonImage(string tag,
			int index,
			string instID)
		{
			foreach(ButtonItem bi in buttonList)
			{
				// Unlike the kind overload, an item with an empty instance ID is not matched when
				// a non-empty instID is passed.
				if(String.IsNullOrEmpty(instID) || 
					bi.instID == instID)
				{
					if((string)(bi.command.Tag) == tag)
					{
						Bitmap selectedBm = null;
						// if it is in the bm array then change its image
						if(bi.buttonType == MSToolBar.ToolButton.UserDefined)
						{
							Bitmap[] bitmaps = (Bitmap[])bitmapTable[tag];
							selectedBm = bitmaps[index];
						}
						else
						{
							selectedBm = bm[(int)bi.buttonType,index];
						}
						if(selectedBm != null)
						{
							bi.command.Image = selectedBm;
						}
					}
				}
			}		
		}

		public void SetButtonDelegate(ToolButton b,
			MSToolButtonDelegate d)
		{
			SetButtonDelegate(b, d, String.Empty);
		}

		public void SetButtonDelegate(ToolButton b,
			MSToolButtonDelegate d,
			String instID)
		{
			// Replaces the handler on every matching item, and passing null removes it. An empty
			// instID applies the handler to every button of the kind.
			foreach(ButtonItem bi in buttonList)
			{
				if(bi.buttonType == b)
				{
					if(String.IsNullOrEmpty(instID) || bi.instID == instID)
						bi.OnToolButton = d;
				}
			}
		}

		public void SetButtonDelegate(string buttonTag,
			MSToolButtonDelegate d)
		{
			SetButtonDelegate(buttonTag, d, String.Empty);
		}

		public void SetButtonDelegate(string buttonTag,
			MSToolButtonDelegate d,
			String instID)
		{
			foreach(ButtonItem bi in buttonList)
			{
				if(((string)(bi.command.Tag)) == buttonTag)
				{
					if(String.IsNullOrEmpty(instID) || bi.instID == instID)
						bi.OnToolButton = d;
				}
			}
		}

		public	void SetButtonTooltip(ToolButton b,
			string toolTip)
		{
			// There is no instance filter, so every button of the kind gets the tooltip.
			// OnToolClick reads the instance ID from the current tooltip, so a new tooltip without
			// the old "ID:" prefix changes which items a click reaches.
			foreach(ButtonItem bi in buttonList)
			{
				if(bi.buttonType == b)
				{
					bi.command.Tooltip = toolTip;
				}
			}
		}

		public	void SetButtonTooltip(string buttonTag,
			string toolTip)
		{
			SetButtonTooltip(buttonTag, toolTip, String.Empty);
		}

		public	void SetButtonTooltip(string buttonTag,
			string toolTip,
			String instID)
		{
			foreach(ButtonItem bi in buttonList)
			{
				if(((string)(bi.command.Tag)) == buttonTag)
				{
					if(String.IsNullOrEmpty(instID) || bi.instID == instID)
						bi.command.Tooltip = toolTip;
				}
			}
		}

		public	void SetButtonText(string buttonTag,
			string buttonText)
		{
			SetButtonText(buttonTag, buttonText, String.Empty);
		}

		public	void SetButtonText(string buttonTag,
			string buttonText,
			String instID)
		{
			foreach(ButtonItem bi in buttonList)
			{
				if(((string)(bi.command.Tag)) == buttonTag)
				{
					if(String.IsNullOrEmpty(instID) || bi.instID == instID)
						bi.command.Text = buttonText;
				}
			}
		}

		/// <summary>
		/// This method sets a tag which was not assigned at creation time
		/// </summary>
		/// <param name="b"></param>
		/// <param name="tag"></param>
		public	void SetButtonTag(ToolButton b,
			string tag)
		{
			// Replaces the tag on every button of the kind, which changes what the tag overloads,
			// SetOffline and SetExclusive match. Passing one string object gives all of them the
			// same Tag reference, which OnToolClick compares by reference.
			foreach(ButtonItem bi in buttonList)
			{
				if(bi.buttonType == b)
				{
					bi.command.Tag = tag;
				}
			}
		}

		public	void SetOffline(string module,
			bool sw)
		{
			// Every tag ending in module is switched, including the Exclusive variant. For
			// example, SetOffline("Pump", true) disables both "ChangeFlow Pump" and "StopFlow
			// ExclusivePump". Every recorded Tag must be a non-null string.
			foreach(ButtonItem bi in buttonList)
			{
				string s = ((string)bi.command.Tag);

				if(s.EndsWith(module))
				{
					bi.command.Enabled = !sw;
				}
			}
		}

		public	void SetOffline(string module,
			bool swOffline,
			bool swExclusive)
		{
			foreach(ButtonItem bi in buttonList)
			{
				string s = ((string)bi.command.Tag);

				// The Exclusive test must come first, because an Exclusive tag also ends with the
				// bare module name. With module "Pump", swOffline false and swExclusive true,
				// StopFlow stays enabled and ChangeFlow is disabled.
				if(s.EndsWith("Exclusive" + module))
				{						
					bi.command.Enabled = !swOffline;
				}
				else if(s.EndsWith(module))
				{
					bi.command.Enabled = !swOffline && !swExclusive;
				}
			}
		}

		public void SetExclusive(string module,
			bool sw)
		{
			foreach(ButtonItem bi in buttonList)
			{
				string s = ((string)bi.command.Tag);

				// Only the module's non-exclusive buttons change. For example,
				// SetExclusive("Detector", true) disables AutoZero, ChangeWavelengthMode and
				// SetLamp, while SetExclusive("Pump", true) leaves "StopFlow ExclusivePump"
				// untouched.
				if(s.EndsWith(module))
				{
					if(!s.EndsWith("Exclusive" + module))
					{
						bi.command.Enabled = !sw;
					}
				}
			}
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (MSToolBar));
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.EnableAutoSize = false;
			this.Name = "MSToolBar";
			((System.ComponentModel.ISupportInitialize)this).EndInit();
			this.ResumeLayout(false);
		}

		protected void OnToolClick(object sender, EventArgs e)
		{
			// sender is the clicked ButtonCommand. Its ID is read from the current tooltip, not
			// from the stored instID.
			ButtonCommand bc = (ButtonCommand)sender;
			string id = IDFromToolTip(bc.Tooltip);
			
			foreach(ButtonItem b in buttonList)
			{
				// Tag is typed object, so == compares references, and an item matches when it
				// holds the same tag instance, including the clicked command's own item. Each
				// match whose instID equals the ID, or any match when the ID is empty, runs its
				// delegate and then raises ToolButtonClick, so subscribers are called once per
				// matching item.
				if(b.command.Tag == bc.Tag)
				{
					if(id == b.instID || String.IsNullOrEmpty(id))
					{
						if (b.OnToolButton != null)
						{
							b.OnToolButton(sender,e);
						}

						if (p != null)
						{
							p(sender,e);
						}
					}
				}
			}
		}

		static string IDFromToolTip(string inToolTip)
		{
			// The test sep > 0 treats a leading colon the same as no colon. "Det1:Lamp" gives
			// "Det1", while ":Lamp" and "Lamp" give an empty string, and inToolTip must not be
			// null.
			int sep = inToolTip.IndexOf(":");
			if(sep > 0)
				return inToolTip.Substring(0, sep);

			return string.Empty;
		}
	}
}
