/*
 * A WinForms user control shows the live state of an ELSD instrument reached through a remote
 * interface, and sends user commands back to it. ConnectToServer builds the remote system, stores
 * it in Globals.Remote, gets an IRemoteELSD for this panel and turns on RealtimeThread updates.
 * The thread's RealTimeThreadEvent handler polls the status XML and three temperature pairs into
 * shared fields. Its DisplayStatusDataEvent handler parses that XML into labels, the LED, the lamp
 * button and the OnLine/Exclusive flags of child console controls. Set-point labels, the lamp
 * button and the right-click menu open dialogs or call the remote interface, and they read the
 * same shared fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Docking;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
  /// <summary>
  /// The ELSDControlPanel UserControl. This class
  /// creates the lamp specific ConsoleControl including
  /// the lamp button, handles the various remoting calls
  /// to the lamp assembly, and creates the realtime update
  /// thread getting console specific information from
  /// the lamp assembly.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute( "C26AC416-8A07-41E6-8AC3-6386EA38F957" )]
  [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch )]
  public class ELSDControlPanel : System.Windows.Forms.UserControl
  {
    #region Variables and Properties
    /// <summary>
    /// Required designer variable.
    /// </summary>

    private System.ComponentModel.IContainer       components;

    // controls
    private System.Drawing.Bitmap                  lampError = null;
    /// <summary>
    /// Three lamp images are loaded once in the constructor; SetLampControl puts one of them on
    /// lampButton2 after each status update.
    /// </summary>
    private System.Drawing.Bitmap                  lampOff = null;
    private System.Drawing.Bitmap                  lampOn = null;

    /// <summary>
    /// Refreshed from the status XML only while OnLine is true, so an offline panel keeps the last
    /// value. It gates the menu items, the lamp button and the child controls' Exclusive flag.
    /// </summary>
    private bool                                   Exclusive = false;
    /// <summary>
    /// Written by the polling handler: false when there is no remote interface, otherwise the
    /// remote IsOnLine value.
    /// </summary>
    private bool                                   OnLine = false;
    /// <summary>
    /// These three lamp flags are rebuilt from the Lamp element on every status update; SetLamp
    /// reads bLampOn to choose the prompt caption and the command it sends.
    /// </summary>
    private bool                                   bLampOn = false;
    private bool                                   bLampAvailable = false;
    private bool                                   bLampError = false;
    /// <summary>
    /// Region cut from the LED mask bitmap and applied to statusLed2, so that only the lit part of
    /// the LED is drawn.
    /// </summary>
    private System.Drawing.Region                  maskLEDRegion = null;
    private System.Drawing.Bitmap                  maskBmp = null;
    private bool                                   useLongName = false;
    private bool                                   roundedCorners = false;
    private CPConsoleButton                        cpConsoleButton1 = null;
    /// <summary>
    /// Read once at field initialisation. validIdentity records whether it is usable and gates help
    /// setup and remote interface lookup.
    /// </summary>
    private IdentityInfo                           identityInfo = Identity.Info();
    private bool                                   validIdentity = false;
    /// <summary>
    /// Set only when the identity is valid; it stays null otherwise.
    /// </summary>
    private string                                 helpKeyword = null;

    /// <summary>
    /// Created and wired in the constructor, but it produces updates only after ConnectToServer
    /// sets EnableUpdates.
    /// </summary>
    private RealtimeThread                         realtimeThread;
    /// <summary>
    /// Key used to look up the remote interface. ConnectToServer falls back to
    /// identityInfo.InstrumentType when it is null.
    /// </summary>
    private string                                 configID;
    /// <summary>
    /// Null until SetConfig or ConnectToServer gets an interface. The command methods and menu
    /// Update handlers treat null as not connected.
    /// </summary>
    private IRemoteELSD                            iRemoteELSD = null;

    // defaults for reconnecting
    private string                                 theConsoleArgs;

    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ToolTip toolTip1;
    private ConsoleLabel stateText;
    private ConsoleLabel signal;
    private ConsoleLabel gain;
    private ConsoleLabel consoleTitle;
    private ConsoleLabel signalUnits;
    private ConsoleLabel gainLabel;
    private ConsoleLabel nebulizerUnits;
    private ConsoleLabel nebulizerLabel;
    private ConsoleLabel nebulizer;
    private ConsoleLabel driftTubeUnits;
    private ConsoleLabel driftTubeLabel;
    private ConsoleLabel driftTube;
    private Crownwood.DotNetMagic.Controls.ButtonWithStyle lampButton2;
    private System.Windows.Forms.Label lampLabel;
    private System.Windows.Forms.PictureBox statusLed2;
    private string filename;
    private string keyword;
    private ConsoleStatusLED statusLEDResource;
    private ConsoleLabel gasPressure;
    private ConsoleLabel gasPressureLabel;
    private ConsoleLabel gasPressureUnits;
    private System.Windows.Forms.PictureBox pictureBox1;
    private ConsoleLabel driftTubeSetPoint;
    private ConsoleLabel nebulizerSetPoint;
    private ConsoleLabel gasPressureSetPoint;
    private ConsoleLabel nebulizerSetPointUnits;
    private System.Windows.Forms.Panel iconPanel;
    private System.Windows.Forms.Panel mainPanel;
    private System.Windows.Forms.Panel columnHeaterPanel;
    private ConsoleLabel columnHeaterLabel;
    private ConsoleLabel columnHeaterUnits;
    private ConsoleLabel columnHeater;
    private ConsoleLabel columnHeaterSetPoint;
    private PopupMenu popup;
    private ConsoleLabel errorText;
    private System.Windows.Forms.PictureBox alarmHelp;

    // drift tube
    private float driftTubeTemperature = 0;
    /// <summary>
    /// Each actual/limit pair is filled through out parameters by the polling handler. The
    /// set-point dialogs read the pairs to prefill themselves, and the limit is passed back with
    /// the new value.
    /// </summary>
    private float driftTubeTemperatureLimit = 0;

    // Nebulizer temperature
    private float nebulizerTemperature = 0;
    private float nebulizerTemperatureLimit = 0;

    // Column Heater Temperature
    private float columnHeaterTemperature = 0;
    private float columnHeaterTemperatureLimit = 0;

    /// <summary>
    /// -1 means no alarm page is known. Otherwise it holds the TypeValue of the last error alarm,
    /// which alarmHelp_Click uses to pick a help page.
    /// </summary>
    private int alarmID = -1;
    /// <summary>
    /// Once a TypeValue fails to parse, this stays false for the life of the panel, so later errors
    /// no longer try to read an alarm ID and alarmID stays -1.
    /// </summary>
    private bool hasAlarmIdInStatus = true;
    #endregion

    #region COM registration functions
    /// <summary>
    /// This function is called when this assembly is registered for use from COM.
    /// This will also register this user control to be safe for scripting
    /// </summary>
    /// <param name="t"></param>
    [System.Runtime.InteropServices.ComRegisterFunction]
      public static void RegisterFunction(Type t)
    {
      // Marks the control type as safe for scripting so COM hosts can create it.
      ComHelper.RegisterSafeForScripting(t);
    }

    /// <summary>
    /// This function is called when this assembly is unregistered for use from COM.
    /// </summary>
    /// <param name="t"></param>
    [System.Runtime.InteropServices.ComUnregisterFunction]
      public static void UnregisterFunction(Type t)
    {
      // Removes the safe-for-scripting marking added by RegisterFunction.
      ComHelper.UnregisterSafeForScripting(t);
    }
    #endregion

    #region Public Constructors
    /// <summary>
    /// Both constructors share this body. Any exception is logged and swallowed, so a failure
    /// partway through leaves a control whose later fields (menu, images, thread) may be unset.
    /// </summary>
    private void ConstructELSDControlPanel()
    {
      try
      {
        // Double-buffered user painting keeps the frequent status repaints from flickering.
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
          ControlStyles.DoubleBuffer, true);

        // Help settings are taken from the identity only when it exists and reports valid.
        validIdentity = identityInfo != null && identityInfo.IsValid;
        if (validIdentity)
        {
          // The static helpFile becomes the sub help file name plus ".chm::".
          helpFile = identityInfo.HelpSubFile + ".chm::";
          helpKeyword = identityInfo.HelpKeyword( "Setting_the_Detector_Parameters" );
        }

        // The LED bitmap source must exist before the mask region is computed further down.
        statusLEDResource = new ConsoleStatusLED();

        // load ACQUITYApplication if first time called
        Utilities.DemandLoad();

        // Make sure Resource class is initialized
        Resources.Initialize( this.GetType().Assembly );

        // Must run before pictureBox1 and statusLed2 are touched below, since it creates them.
        InitializeComponent();

        // Built before the menu because the Launch Console command binds to a method on this
        // instance.
        cpConsoleButton1 = new CPConsoleButton(this, false);

        // Create the popup menu
        popup = new PopupMenu();

        // Each menu command binds its resource-string caption to a click handler in this class or
        // on the console button.
        MenuCommand autozeroMenu = new MenuCommand( Resources.GetString( "ELSDControlPanel_AutoZero" ),
          new System.EventHandler( autozeroMenu_Click ) );
        MenuCommand launchConsoleMenu = new MenuCommand( Resources.GetString( "Launch_Console" ),
          new System.EventHandler( cpConsoleButton1.LaunchConsoleMenuEvent ) );
        MenuCommand resetMenu = new MenuCommand( Resources.GetString( "Menu_ResetELSD" ),
          new System.EventHandler( resetMenu_Click ) );
        MenuCommand helpMenu = new MenuCommand( Resources.GetString( "ELSDControlPanel_Help" ),
          new System.EventHandler( helpMenu_Click ) );

        this.popup.MenuCommands.Add(autozeroMenu);
        // Update handlers recompute Enabled from the connection and the Exclusive flag, so menu
        // state follows the latest status.
        autozeroMenu.Update += new System.EventHandler( MenuItemOnlineOffline );
        this.popup.MenuCommands.Add(new MenuCommand("-"));
        // Launch Console is offered only when the host process name does not start with
        // "ACQUITYConsole" (case-insensitive).
        bool consoleImplemented = Process.GetCurrentProcess().ProcessName.StartsWith( "ACQUITYConsole", StringComparison.InvariantCultureIgnoreCase );
        if( !consoleImplemented )
          this.popup.MenuCommands.Add( launchConsoleMenu );
        this.popup.MenuCommands.Add(resetMenu);
        resetMenu.Update += new System.EventHandler( MenuItemNotExclusive );
        this.popup.MenuCommands.Add(helpMenu);

        // Lamp button image
        lampError = ResourceHelper.LoadBitmap( "ElveZa.CommonForms", "ElveZa.Images.LampErrorTool_small.gif", new Point( 0, 0 ) );
        // All three images come from the same assembly and are read at point (0,0).
        lampOff = ResourceHelper.LoadBitmap( "ElveZa.CommonForms", "ElveZa.Images.LampOffTool_small.gif", new Point( 0, 0 ) );
        lampOn = ResourceHelper.LoadBitmap( "ElveZa.CommonForms", "ElveZa.Images.LampOnTool_small.gif", new Point( 0, 0 ) );

        // Initialize TraceLog
        TraceLog.Initialize("AcquityConsoleLog.txt", true);



        // Whatever colour sits at pixel (1,1) of the warning image becomes transparent everywhere
        // in the image, so its background blends with the panel.
        Bitmap image = (Bitmap)pictureBox1.Image;
        Color transparent = image.GetPixel(1, 1);
        image.MakeTransparent(transparent);
        pictureBox1.Image = image;

        // calculate a mask region which prevents bezel pixels from showing up as BackColor
        maskBmp = statusLEDResource.LEDBitmap(LED.Mode.Mask);
        // The region is derived from the mask bitmap with Color.Black as the key colour.
        maskLEDRegion = ConsoleStyles.GetRegion(maskBmp, Color.Black, true);
        statusLed2.Region = maskLEDRegion;

        // Initialize the real-time monitoring thread
        realtimeThread = new RealtimeThread(this);
        // The two handlers split the work: one fetches data from the instrument, the other turns
        // that data into display changes.
        this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
        this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);

      }
      catch( Exception e )
      {
        // Construction errors only reach the trace log; callers get no exception.
        TraceLog.WriteException( e );
      }
    }


    /// <summary>
    /// The parameterless form leaves configID null, so ConnectToServer uses the identity's
    /// instrument type.
    /// </summary>
    public ELSDControlPanel()
    {
      ConstructELSDControlPanel();
    }

    /// <summary>
    /// Stores the config key before the shared construction runs.
    /// </summary>
    public ELSDControlPanel(string id)
    {
      configID = id;

      ConstructELSDControlPanel();
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Disposes the designer component container and then the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Looks the interface up through Globals.Remote, so a ConnectToServer call must already have
    /// set that global. It does not enable realtime updates itself.
    /// </summary>
    public void SetConfig( string id )
    {
      configID = id;
      
      bool succeeded = false;

      iRemoteELSD = (IRemoteELSD)Globals.Remote.GetControlPanelRemoteInterface( configID );
      succeeded = iRemoteELSD != null;

      // The connection result is only traced; SetConfig returns nothing.
      TraceLog.Write( TraceLevel.Info, "ConnectToServer : " + succeeded.ToString(), "ELSD Control Panel" );
    }

    /// <summary>
    /// show the full name if it fits (for the console)
    /// </summary>
    public bool UseLongName
    {
      // Returns the stored flag; the title text is not re-read here.
      get { return useLongName; }
      set 
      { 
        // Setting true copies the remote instrument name into the title; setting false leaves the
        // current title text in place.
        useLongName = value; 
        if (useLongName)
        {
          consoleTitle.Text = iRemoteELSD.Name;
        }
      }
    }

    /// <summary>
    /// make the panel round cornered
    /// </summary>
    public bool RoundedCorners
    {
      // Only stores the flag; OnLayout applies it.
      get { return roundedCorners; }
      set 
      { 
        roundedCorners = value;
      }
    }

    /// <summary>
    /// make the panel round cornered.
    /// Only works in an OnLayout wihin ConsoleLayouts
    /// </summary>
    protected override void OnLayout(LayoutEventArgs levent)
    {
      // Rounded corners are reapplied on every layout pass while the flag is set.
      if( RoundedCorners )
        ConsoleStyles.MakeRoundedCorners( this );
      base.OnLayout (levent);
    }

    #endregion

    #region ThreadEvents
    /// <summary>
    /// Polling side of the update cycle. statusObject stays null when there is no interface or the
    /// XML read throws, and the display handler shows "not connected" for null.
    /// </summary>
    private void realtimeThread_RealTimeThreadEvent( out object statusObject )
    {
      statusObject = null;  // The rest of the code will not run on errors, so not updating status.

      try
      {
        // Without an interface the panel is marked offline and nothing is fetched.
        if( iRemoteELSD == null )
        {
          this.OnLine = false;
          return;
        }

        // The XML is handed out before the temperature calls. If a later call throws, the status
        // is still displayed, while OnLine keeps its previous value.
        string statusXML = this.iRemoteELSD.ELSDStatusXml; 
        statusObject = statusXML;

        // These out parameters write straight into the fields that the set-point dialogs read.
        this.iRemoteELSD.GetDriftTubeTemperature(out this.driftTubeTemperature, out this.driftTubeTemperatureLimit);
        this.iRemoteELSD.GetNebulizerTemperature(out this.nebulizerTemperature, out this.nebulizerTemperatureLimit);
        this.iRemoteELSD.GetColumnHeaterTemperature(out this.columnHeaterTemperature, out this.columnHeaterTemperatureLimit);

        this.OnLine = this.iRemoteELSD.IsOnLine;
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    /// <summary>
    /// Display side of the update cycle. A non-null argument is cast to a status XML string and
    /// each element drives one part of the display. Any parse or lookup failure is logged, and the
    /// remaining updates are skipped.
    /// </summary>
    private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
    {
      try
      {
        if (oStatusXml != null)
        {
          // Lamp state strings come from the ICS enumeration resources, not from fixed literals.
          string lampStateOn = Resources.GetICSEnumeration("tLampState", "LampOn_1");
          string lampStateOff = Resources.GetICSEnumeration("tLampState", "LampOff_0");

          string statusXML = (string)oStatusXml;

          System.Xml.XmlDocument doc = new XmlDocument();
          doc.LoadXml(statusXML);
          System.Xml.XmlNode node = doc.DocumentElement;

          if (this.OnLine)
            this.Exclusive = (node["IsExclusive"].InnerText == "true");

          string lampState = node["Lamp"].InnerText;
          // The lamp counts as on only when its text equals the LampOn enumeration, and as in
          // error when the text is neither on nor off. An unknown value therefore shows the error
          // image and disables the button.
          bLampOn = (node["Lamp"].InnerText == lampStateOn);
          bLampError = !bLampOn && (node["Lamp"].InnerText != Resources.GetICSEnumeration("tLampState", "LampOff_0"));
          // The lamp can be switched only when online, not exclusive and not in error.
          bLampAvailable = this.OnLine && !this.Exclusive && !bLampError;
          this.SetLampControl(bLampOn, bLampAvailable, bLampError);
          string ledState = node["LedState"].InnerText;

          // Known LED states map to bitmaps. An unrecognised string leaves the previous LED image
          // showing.
          switch (ledState)
          {
            case "Off": statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.Off); break;
            case "Green": statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.Green); break;
            case "Green Flashing": statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.FlashingGreen); break;
            case "Red": statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.Red); break;
            case "Red Flashing": statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.FlashingRed); break;
            case "Visual Identify": statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.VisualID); break;
            default: break;
          }
          // display warning if hours exceeded
          float limit = Convert.ToSingle(node["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
          float hours = Convert.ToSingle(node["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);
          int returnValue = 0;
          string msg = string.Empty;

          if (hours > limit && limit > 0)
          {
            returnValue += 1;
            msg+= Resources.GetString("ELSDLampHoursWarning");
          }

          // The counter lets several warnings add up into one tooltip message, though only the
          // lamp-hours check feeds it.
          if(returnValue>0)
          {
            pictureBox1.Visible = true;
            toolTip1.SetToolTip(this.pictureBox1, msg );
          }
          else
          {
            pictureBox1.Visible = false;
          }


          // The signal text is shown exactly as the instrument formats it.
          signal.Text = node["CurrentSignal"].InnerText;
          string gainValue = node["Gain"].InnerText;
          
          // The comparison is on the exact string, so "0.000" shows the Off text but "0.0" would
          // show as a number.
          if( gainValue == "0.000" )
            gainValue = Resources.GetString( "ELSD_Off" );

          gain.Text = gainValue;
          // Raw pressure is multiplied by the global conversion factor and shown with six
          // decimals; raw "2.5" with factor 1 shows "2.500000".
          double pressureValue = Double.Parse(node["GasPressure"].InnerText, NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor;
          gasPressure.Text = String.Format("{0:0.000000}", pressureValue);

          string gasPressureSetPointValue = node["GasPressureSetPoint"].InnerText;
          // "-1.00" or "-1.000" marks the set point as off. Any other text is parsed and scaled
          // the same way as the actual pressure.
          if( gasPressureSetPointValue == "-1.00" || gasPressureSetPointValue == "-1.000" )
          {
            gasPressureSetPointValue = Resources.GetString( "ELSD_Off" );
          }
          else
          {
            pressureValue = Double.Parse(node["GasPressureSetPoint"].InnerText, NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor;
            gasPressureSetPointValue = String.Format("{0:0.000000}", pressureValue);
          }
          gasPressureSetPoint.Text = gasPressureSetPointValue;
          gasPressureUnits.Text = Globals.PressureUnits;
          driftTube.Text = node["DriftTubeActualTemperature"].InnerText;

          string driftTubeSetPointValue = node["DriftTubeSetPointTemperature"].InnerText;
          // Drift tube set point "-1.0" or "-1.00" shows as Off.
          if( driftTubeSetPointValue == "-1.0" || driftTubeSetPointValue == "-1.00" )
            driftTubeSetPointValue = Resources.GetString( "ELSD_Off" );
          driftTubeSetPoint.Text = driftTubeSetPointValue;

          nebulizer.Text = node["NebulizerActualTemperature"].InnerText;

          string nebulizerSetPointValue = node["NebulizerSetPointTemperature"].InnerText;
          // Nebulizer set point -1 shows Off and -2 shows Cooling. The units label is hidden for
          // both words and shown again for numeric values.
          if( nebulizerSetPointValue == "-1.0"    || nebulizerSetPointValue == "-1.00" )
          {
            nebulizerSetPointValue = Resources.GetString( "ELSD_Off" );
            nebulizerSetPointUnits.Visible = false;
          }
          else if ( nebulizerSetPointValue == "-2.0" || nebulizerSetPointValue == "-2.00" )
          {
            nebulizerSetPointValue = Resources.GetString( "ELSD_Cooling" );
            nebulizerSetPointUnits.Visible = false;
          }
          else
          {
            nebulizerSetPointUnits.Visible = true;
          }
          nebulizerSetPoint.Text = nebulizerSetPointValue;

          columnHeater.Text = node["ColumnHeaterActualTemperature"].InnerText;

          string columnHeaterSetPointValue = node["ColumnHeaterSetPointTemperature"].InnerText;
          // Column heater set point "-1.0" or "-1.00" shows as Off.
          if( columnHeaterSetPointValue == "-1.0" || columnHeaterSetPointValue == "-1.00" )
            columnHeaterSetPointValue = Resources.GetString( "ELSD_Off" );
          columnHeaterSetPoint.Text = columnHeaterSetPointValue;

          string state = node["State"].InnerText;
          string function = node["Function"].InnerText;
          string functionTextId = node["FunctionTextID"].InnerText;


          // State text is red when the state equals the localized error string, and normal bold
          // otherwise.
          if(state==Resources.GetString("State_Error"))
            stateText.ConsoleFontStyle = FontStyleType.BoldDlgMediumRed;
          else
            stateText.ConsoleFontStyle = FontStyleType.BoldDlgMedium;


          // In the error state the red errorText replaces stateText. Alarm text with the help icon
          // is shown when LedAlarm has text, and a generic ELSD error message without the icon
          // otherwise.
          if(state==Resources.GetString("State_Error"))
          {
            XmlNode ledNode = node["LedAlarm"];
            if(ledNode["Text"].InnerText!="")
            {
              stateText.Visible = false;
              errorText.Visible = true;
              errorText.TruncatedText = ledNode["Text"].InnerText;
              alarmHelp.Visible = true;
              if(hasAlarmIdInStatus)
              {
                try
                {
                  // Convert.ToInt16 limits the ID to the 16-bit range; failure falls into the
                  // catch below.
                  alarmID = Convert.ToInt16(ledNode["TypeValue"].InnerText);
                }
                catch(Exception exception)
                {
                  TraceLog.WriteException(exception);
                  alarmID = -1;
                  hasAlarmIdInStatus = false;
                }
              }
            }
            else
            {
              stateText.Visible = false;
              errorText.Visible = true;
              errorText.TruncatedText = Resources.GetString("Error_ELSDError");
              alarmHelp.Visible = false;
            }
          }
          else if(state==Resources.GetString("State_Running"))
          {
            stateText.Visible = true;
            errorText.Visible = false;
            alarmHelp.Visible = false;
            string noFunction = Resources.GetICSEnumeration("tFunction", "ComRmtStatus_NoFunction_0");
            string delimiter = Resources.GetString("State_Delimiter");
            // The delay function ID is looked up per identity through FilenameRoot.
            if(functionTextId == AcquityResources.GetICSEnumeration(identityInfo.FilenameRoot, "tFunctionTextID", "FidState_RunningDelayMBFFunctionTextID_5"))
            {
              string delayTime = node["SignalFilterDelay"].InnerText;
              stateText.TruncatedText = state
              + Resources.GetString("Function_MbfDelay") 
              + " ("
              + delayTime
              + Resources.GetString("Minutes")
              + ")";
            }
            else if(function != noFunction)
            {
              stateText.TruncatedText = functionTextId;
            }
            else
            {
              stateText.TruncatedText = state;
            }
          }
          else if(state==Resources.GetString("State_Initializing"))
          {
            stateText.Visible = true;
            errorText.Visible = false;
            alarmHelp.Visible = false;
            stateText.TruncatedText = state;
          }
          else if(state==Resources.GetString("State_GettingReady"))
          {
            stateText.Visible = true;
            errorText.Visible = false;
            alarmHelp.Visible = false;
            stateText.TruncatedText = state;
          }
          else if(state==Resources.GetString("State_Ready"))
          {
            stateText.Visible = true;
            errorText.Visible = false;
            alarmHelp.Visible = false;
            stateText.TruncatedText = state;
          }
          else if(state==Resources.GetString("State_Idle"))
          {
            stateText.Visible = true;
            errorText.Visible = false;
            alarmHelp.Visible = false;
            stateText.TruncatedText = String.Empty;
          }
          else
          {
            stateText.Visible = true;
            errorText.Visible = false;
            alarmHelp.Visible = false;
            stateText.TruncatedText = state;
          }
          
        }
        else
        {
          // no connection
          statusLed2.Image = statusLEDResource.LEDBitmap(LED.Mode.Red);
          // With no status only the LED and state text change; the value labels keep their last
          // contents.
          stateText.TruncatedText = Resources.GetString("ELSDControlPanel_NotConnected");
        }

        // Repaint the control and all its children after the updates.
        Invalidate(true);
        // OnLine and Exclusive are pushed to IConsoleControl instances that are children of this
        // control's direct children, which are the three panels in this layout.
        foreach (Control c1 in this.Controls)
        {
          foreach (Control c2 in c1.Controls)
          {
            if (c2 is IConsoleControl)
            {
              IConsoleControl console = (IConsoleControl)c2;
              console.Offline = (!this.OnLine);
              console.Exclusive = this.Exclusive;
            }
          }
        }
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }


    /// <summary>
    /// Designer layout. The labels sit on three panels (icon, main, column heater). Right-clicks
    /// everywhere route to consoleLabel1_MouseUp, and the set-point and gain labels open their
    /// dialogs on click.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDControlPanel));
      this.signal = new ElveZa.ConsoleLabel();
      this.consoleTitle = new ElveZa.ConsoleLabel();
      this.statusLed2 = new System.Windows.Forms.PictureBox();
      this.stateText = new ElveZa.ConsoleLabel();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.lampButton2 = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
      this.lampLabel = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.gain = new ElveZa.ConsoleLabel();
      this.gasPressure = new ElveZa.ConsoleLabel();
      this.signalUnits = new ElveZa.ConsoleLabel();
      this.gainLabel = new ElveZa.ConsoleLabel();
      this.gasPressureLabel = new ElveZa.ConsoleLabel();
      this.gasPressureUnits = new ElveZa.ConsoleLabel();
      this.nebulizerUnits = new ElveZa.ConsoleLabel();
      this.nebulizerLabel = new ElveZa.ConsoleLabel();
      this.nebulizer = new ElveZa.ConsoleLabel();
      this.driftTubeUnits = new ElveZa.ConsoleLabel();
      this.driftTubeLabel = new ElveZa.ConsoleLabel();
      this.driftTube = new ElveZa.ConsoleLabel();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.driftTubeSetPoint = new ElveZa.ConsoleLabel();
      this.nebulizerSetPoint = new ElveZa.ConsoleLabel();
      this.gasPressureSetPoint = new ElveZa.ConsoleLabel();
      this.nebulizerSetPointUnits = new ElveZa.ConsoleLabel();
      this.iconPanel = new System.Windows.Forms.Panel();
      this.mainPanel = new System.Windows.Forms.Panel();
      this.errorText = new ElveZa.ConsoleLabel();
      this.alarmHelp = new System.Windows.Forms.PictureBox();
      this.columnHeaterPanel = new System.Windows.Forms.Panel();
      this.columnHeaterSetPoint = new ElveZa.ConsoleLabel();
      this.columnHeaterUnits = new ElveZa.ConsoleLabel();
      this.columnHeater = new ElveZa.ConsoleLabel();
      this.columnHeaterLabel = new ElveZa.ConsoleLabel();
      ((System.ComponentModel.ISupportInitialize)(this.signal)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleTitle)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusLed2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressure)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.signalUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTube)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointUnits)).BeginInit();
      this.iconPanel.SuspendLayout();
      this.mainPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
      this.columnHeaterPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterSetPoint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterUnits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeater)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterLabel)).BeginInit();
      this.SuspendLayout();
      // 
      // signal
      // 
      this.signal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.signal.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.signal.ConsoleFontStyle = ElveZa.FontStyleType.BoldDlgLarge;
      this.signal.DecimalPlaces = 1;
      this.signal.Exclusive = false;
      resources.ApplyResources(this.signal, "signal");
      this.signal.ForeColor = System.Drawing.Color.Navy;
      this.signal.Name = "signal";
      this.signal.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.signal.Offline = false;
      this.signal.WordWrap = false;
      this.signal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // consoleTitle
      // 
      this.consoleTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.consoleTitle.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.consoleTitle.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.consoleTitle.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.consoleTitle.DecimalPlaces = -1;
      this.consoleTitle.Exclusive = false;
      resources.ApplyResources(this.consoleTitle, "consoleTitle");
      this.consoleTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.consoleTitle.Name = "consoleTitle";
      this.consoleTitle.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.consoleTitle.Offline = false;
      this.consoleTitle.WordWrap = false;
      this.consoleTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // statusLed2
      // 
      resources.ApplyResources(this.statusLed2, "statusLed2");
      this.statusLed2.Name = "statusLed2";
      this.statusLed2.TabStop = false;
      this.statusLed2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // stateText
      // 
      this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.BoldDlgMedium;
      this.stateText.DecimalPlaces = -1;
      this.stateText.Exclusive = false;
      resources.ApplyResources(this.stateText, "stateText");
      this.stateText.ForeColor = System.Drawing.Color.Navy;
      this.stateText.Name = "stateText";
      this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.stateText.Offline = false;
      this.stateText.WordWrap = false;
      this.stateText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "");
      this.imageList1.Images.SetKeyName(1, "");
      this.imageList1.Images.SetKeyName(2, "");
      // 
      // lampButton2
      // 
      this.lampButton2.Image = ((System.Drawing.Image)(resources.GetObject("lampButton2.Image")));
      resources.ApplyResources(this.lampButton2, "lampButton2");
      this.lampButton2.Name = "lampButton2";
      this.toolTip1.SetToolTip(this.lampButton2, resources.GetString("lampButton2.ToolTip"));
      this.lampButton2.Click += new System.EventHandler(this.lampButton_Click);
      // 
      // lampLabel
      // 
      resources.ApplyResources(this.lampLabel, "lampLabel");
      this.lampLabel.ForeColor = System.Drawing.Color.Navy;
      this.lampLabel.Name = "lampLabel";
      this.lampLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // toolTip1
      // 
      this.toolTip1.ShowAlways = true;
      // 
      // gain
      // 
      this.gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gain.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.gain.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderlinedDlgMedium;
      this.gain.Cursor = System.Windows.Forms.Cursors.Hand;
      this.gain.DecimalPlaces = 0;
      this.gain.Exclusive = false;
      resources.ApplyResources(this.gain, "gain");
      this.gain.ForeColor = System.Drawing.Color.Blue;
      this.gain.Name = "gain";
      this.gain.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.gain.Offline = false;
      this.gain.WordWrap = false;
      this.gain.Click += new System.EventHandler(this.gain_Click);
      // 
      // gasPressure
      // 
      this.gasPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.gasPressure.ConsoleFontStyle = ElveZa.FontStyleType.BoldDlgLarge;
      this.gasPressure.Cursor = System.Windows.Forms.Cursors.Hand;
      this.gasPressure.DecimalPlaces = 0;
      this.gasPressure.Exclusive = false;
      resources.ApplyResources(this.gasPressure, "gasPressure");
      this.gasPressure.ForeColor = System.Drawing.Color.Navy;
      this.gasPressure.Name = "gasPressure";
      this.gasPressure.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.gasPressure.Offline = false;
      this.gasPressure.WordWrap = false;
      this.gasPressure.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // signalUnits
      // 
      this.signalUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.signalUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.signalUnits.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.signalUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.signalUnits.DecimalPlaces = -1;
      this.signalUnits.Exclusive = false;
      resources.ApplyResources(this.signalUnits, "signalUnits");
      this.signalUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.signalUnits.Name = "signalUnits";
      this.signalUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.signalUnits.Offline = false;
      this.signalUnits.WordWrap = false;
      this.signalUnits.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // gainLabel
      // 
      this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gainLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.gainLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.gainLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.gainLabel.DecimalPlaces = -1;
      this.gainLabel.Exclusive = false;
      resources.ApplyResources(this.gainLabel, "gainLabel");
      this.gainLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.gainLabel.Name = "gainLabel";
      this.gainLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.gainLabel.Offline = false;
      this.gainLabel.WordWrap = false;
      this.gainLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // gasPressureLabel
      // 
      this.gasPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.gasPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.gasPressureLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.gasPressureLabel.DecimalPlaces = -1;
      this.gasPressureLabel.Exclusive = false;
      resources.ApplyResources(this.gasPressureLabel, "gasPressureLabel");
      this.gasPressureLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.gasPressureLabel.Name = "gasPressureLabel";
      this.gasPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.gasPressureLabel.Offline = false;
      this.gasPressureLabel.WordWrap = false;
      this.gasPressureLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // gasPressureUnits
      // 
      this.gasPressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.gasPressureUnits.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.gasPressureUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.gasPressureUnits.DecimalPlaces = -1;
      this.gasPressureUnits.Exclusive = false;
      resources.ApplyResources(this.gasPressureUnits, "gasPressureUnits");
      this.gasPressureUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.gasPressureUnits.Name = "gasPressureUnits";
      this.gasPressureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.gasPressureUnits.Offline = false;
      this.gasPressureUnits.WordWrap = false;
      this.gasPressureUnits.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // nebulizerUnits
      // 
      this.nebulizerUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.nebulizerUnits.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.nebulizerUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.nebulizerUnits.DecimalPlaces = -1;
      this.nebulizerUnits.Exclusive = false;
      resources.ApplyResources(this.nebulizerUnits, "nebulizerUnits");
      this.nebulizerUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.nebulizerUnits.Name = "nebulizerUnits";
      this.nebulizerUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.nebulizerUnits.Offline = false;
      this.nebulizerUnits.WordWrap = false;
      this.nebulizerUnits.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // nebulizerLabel
      // 
      this.nebulizerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.nebulizerLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.nebulizerLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.nebulizerLabel.DecimalPlaces = -1;
      this.nebulizerLabel.Exclusive = false;
      resources.ApplyResources(this.nebulizerLabel, "nebulizerLabel");
      this.nebulizerLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.nebulizerLabel.Name = "nebulizerLabel";
      this.nebulizerLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.nebulizerLabel.Offline = false;
      this.nebulizerLabel.WordWrap = false;
      this.nebulizerLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // nebulizer
      // 
      this.nebulizer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizer.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.nebulizer.ConsoleFontStyle = ElveZa.FontStyleType.BoldDlgLarge;
      this.nebulizer.Cursor = System.Windows.Forms.Cursors.Hand;
      this.nebulizer.DecimalPlaces = 1;
      this.nebulizer.Exclusive = false;
      resources.ApplyResources(this.nebulizer, "nebulizer");
      this.nebulizer.ForeColor = System.Drawing.Color.Navy;
      this.nebulizer.Name = "nebulizer";
      this.nebulizer.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.nebulizer.Offline = false;
      this.nebulizer.WordWrap = false;
      this.nebulizer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // driftTubeUnits
      // 
      this.driftTubeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTubeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.driftTubeUnits.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.driftTubeUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.driftTubeUnits.DecimalPlaces = -1;
      this.driftTubeUnits.Exclusive = false;
      resources.ApplyResources(this.driftTubeUnits, "driftTubeUnits");
      this.driftTubeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.driftTubeUnits.Name = "driftTubeUnits";
      this.driftTubeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.driftTubeUnits.Offline = false;
      this.driftTubeUnits.WordWrap = false;
      this.driftTubeUnits.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // driftTubeLabel
      // 
      this.driftTubeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTubeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.driftTubeLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.driftTubeLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.driftTubeLabel.DecimalPlaces = -1;
      this.driftTubeLabel.Exclusive = false;
      resources.ApplyResources(this.driftTubeLabel, "driftTubeLabel");
      this.driftTubeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.driftTubeLabel.Name = "driftTubeLabel";
      this.driftTubeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.driftTubeLabel.Offline = false;
      this.driftTubeLabel.WordWrap = false;
      this.driftTubeLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // driftTube
      // 
      this.driftTube.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTube.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.driftTube.ConsoleFontStyle = ElveZa.FontStyleType.BoldDlgLarge;
      this.driftTube.Cursor = System.Windows.Forms.Cursors.Hand;
      this.driftTube.DecimalPlaces = 1;
      this.driftTube.Exclusive = false;
      resources.ApplyResources(this.driftTube, "driftTube");
      this.driftTube.ForeColor = System.Drawing.Color.Navy;
      this.driftTube.Name = "driftTube";
      this.driftTube.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.driftTube.Offline = false;
      this.driftTube.WordWrap = false;
      this.driftTube.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // pictureBox1
      // 
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // driftTubeSetPoint
      // 
      this.driftTubeSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.driftTubeSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.driftTubeSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderlinedDlgMedium;
      this.driftTubeSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
      this.driftTubeSetPoint.DecimalPlaces = 1;
      this.driftTubeSetPoint.Exclusive = false;
      resources.ApplyResources(this.driftTubeSetPoint, "driftTubeSetPoint");
      this.driftTubeSetPoint.ForeColor = System.Drawing.Color.Blue;
      this.driftTubeSetPoint.Name = "driftTubeSetPoint";
      this.driftTubeSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.driftTubeSetPoint.Offline = false;
      this.driftTubeSetPoint.WordWrap = false;
      this.driftTubeSetPoint.Click += new System.EventHandler(this.driftTubeSetPoint_Click);
      // 
      // nebulizerSetPoint
      // 
      this.nebulizerSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.nebulizerSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderlinedDlgMedium;
      this.nebulizerSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
      this.nebulizerSetPoint.DecimalPlaces = 1;
      this.nebulizerSetPoint.Exclusive = false;
      resources.ApplyResources(this.nebulizerSetPoint, "nebulizerSetPoint");
      this.nebulizerSetPoint.ForeColor = System.Drawing.Color.Blue;
      this.nebulizerSetPoint.Name = "nebulizerSetPoint";
      this.nebulizerSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.nebulizerSetPoint.Offline = false;
      this.nebulizerSetPoint.WordWrap = false;
      this.nebulizerSetPoint.Click += new System.EventHandler(this.nebulizerSetPoint_Click);
      // 
      // gasPressureSetPoint
      // 
      this.gasPressureSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.gasPressureSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.gasPressureSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderlinedDlgMedium;
      this.gasPressureSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
      this.gasPressureSetPoint.DecimalPlaces = 1;
      this.gasPressureSetPoint.Exclusive = false;
      resources.ApplyResources(this.gasPressureSetPoint, "gasPressureSetPoint");
      this.gasPressureSetPoint.ForeColor = System.Drawing.Color.Blue;
      this.gasPressureSetPoint.Name = "gasPressureSetPoint";
      this.gasPressureSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.gasPressureSetPoint.Offline = false;
      this.gasPressureSetPoint.WordWrap = false;
      this.gasPressureSetPoint.Click += new System.EventHandler(this.gasPressureSetPoint_Click);
      // 
      // nebulizerSetPointUnits
      // 
      this.nebulizerSetPointUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.nebulizerSetPointUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.nebulizerSetPointUnits.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.nebulizerSetPointUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.nebulizerSetPointUnits.DecimalPlaces = -1;
      this.nebulizerSetPointUnits.Exclusive = false;
      resources.ApplyResources(this.nebulizerSetPointUnits, "nebulizerSetPointUnits");
      this.nebulizerSetPointUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.nebulizerSetPointUnits.Name = "nebulizerSetPointUnits";
      this.nebulizerSetPointUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.nebulizerSetPointUnits.Offline = false;
      this.nebulizerSetPointUnits.WordWrap = false;
      this.nebulizerSetPointUnits.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // iconPanel
      // 
      this.iconPanel.Controls.Add(this.statusLed2);
      this.iconPanel.Controls.Add(this.lampLabel);
      this.iconPanel.Controls.Add(this.pictureBox1);
      this.iconPanel.Controls.Add(this.lampButton2);
      resources.ApplyResources(this.iconPanel, "iconPanel");
      this.iconPanel.Name = "iconPanel";
      this.iconPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // mainPanel
      // 
      this.mainPanel.Controls.Add(this.errorText);
      this.mainPanel.Controls.Add(this.alarmHelp);
      this.mainPanel.Controls.Add(this.nebulizerSetPointUnits);
      this.mainPanel.Controls.Add(this.gasPressureSetPoint);
      this.mainPanel.Controls.Add(this.nebulizerSetPoint);
      this.mainPanel.Controls.Add(this.driftTubeSetPoint);
      this.mainPanel.Controls.Add(this.driftTubeUnits);
      this.mainPanel.Controls.Add(this.driftTubeLabel);
      this.mainPanel.Controls.Add(this.driftTube);
      this.mainPanel.Controls.Add(this.nebulizerUnits);
      this.mainPanel.Controls.Add(this.nebulizerLabel);
      this.mainPanel.Controls.Add(this.nebulizer);
      this.mainPanel.Controls.Add(this.gasPressureUnits);
      this.mainPanel.Controls.Add(this.gasPressureLabel);
      this.mainPanel.Controls.Add(this.gainLabel);
      this.mainPanel.Controls.Add(this.signalUnits);
      this.mainPanel.Controls.Add(this.gasPressure);
      this.mainPanel.Controls.Add(this.gain);
      this.mainPanel.Controls.Add(this.signal);
      this.mainPanel.Controls.Add(this.consoleTitle);
      this.mainPanel.Controls.Add(this.stateText);
      resources.ApplyResources(this.mainPanel, "mainPanel");
      this.mainPanel.Name = "mainPanel";
      this.mainPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // errorText
      // 
      this.errorText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.errorText.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.errorText.ConsoleFontStyle = ElveZa.FontStyleType.BoldDlgMediumRed;
      this.errorText.DecimalPlaces = -1;
      this.errorText.Exclusive = false;
      resources.ApplyResources(this.errorText, "errorText");
      this.errorText.ForeColor = System.Drawing.Color.Red;
      this.errorText.Name = "errorText";
      this.errorText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.errorText.Offline = false;
      this.errorText.WordWrap = false;
      this.errorText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // alarmHelp
      // 
      this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
      resources.ApplyResources(this.alarmHelp, "alarmHelp");
      this.alarmHelp.Name = "alarmHelp";
      this.alarmHelp.TabStop = false;
      this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
      // 
      // columnHeaterPanel
      // 
      this.columnHeaterPanel.Controls.Add(this.columnHeaterSetPoint);
      this.columnHeaterPanel.Controls.Add(this.columnHeaterUnits);
      this.columnHeaterPanel.Controls.Add(this.columnHeater);
      this.columnHeaterPanel.Controls.Add(this.columnHeaterLabel);
      resources.ApplyResources(this.columnHeaterPanel, "columnHeaterPanel");
      this.columnHeaterPanel.Name = "columnHeaterPanel";
      this.columnHeaterPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // columnHeaterSetPoint
      // 
      this.columnHeaterSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnHeaterSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.columnHeaterSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderlinedDlgMedium;
      this.columnHeaterSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
      this.columnHeaterSetPoint.DecimalPlaces = 1;
      this.columnHeaterSetPoint.Exclusive = false;
      resources.ApplyResources(this.columnHeaterSetPoint, "columnHeaterSetPoint");
      this.columnHeaterSetPoint.ForeColor = System.Drawing.Color.Blue;
      this.columnHeaterSetPoint.Name = "columnHeaterSetPoint";
      this.columnHeaterSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.columnHeaterSetPoint.Offline = false;
      this.columnHeaterSetPoint.WordWrap = false;
      this.columnHeaterSetPoint.Click += new System.EventHandler(this.columnHeaterSetPoint_Click);
      // 
      // columnHeaterUnits
      // 
      this.columnHeaterUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnHeaterUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.columnHeaterUnits.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.columnHeaterUnits.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.columnHeaterUnits.DecimalPlaces = -1;
      this.columnHeaterUnits.Exclusive = false;
      resources.ApplyResources(this.columnHeaterUnits, "columnHeaterUnits");
      this.columnHeaterUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.columnHeaterUnits.Name = "columnHeaterUnits";
      this.columnHeaterUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.columnHeaterUnits.Offline = false;
      this.columnHeaterUnits.WordWrap = false;
      this.columnHeaterUnits.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // columnHeater
      // 
      this.columnHeater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnHeater.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.columnHeater.ConsoleFontStyle = ElveZa.FontStyleType.BoldDlgLarge;
      this.columnHeater.Cursor = System.Windows.Forms.Cursors.Hand;
      this.columnHeater.DecimalPlaces = 1;
      this.columnHeater.Exclusive = false;
      resources.ApplyResources(this.columnHeater, "columnHeater");
      this.columnHeater.ForeColor = System.Drawing.Color.Navy;
      this.columnHeater.Name = "columnHeater";
      this.columnHeater.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.columnHeater.Offline = false;
      this.columnHeater.WordWrap = false;
      this.columnHeater.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // columnHeaterLabel
      // 
      this.columnHeaterLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.columnHeaterLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.AnalyzerPanel;
      this.columnHeaterLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallPrompt;
      this.columnHeaterLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.columnHeaterLabel.DecimalPlaces = -1;
      this.columnHeaterLabel.Exclusive = false;
      resources.ApplyResources(this.columnHeaterLabel, "columnHeaterLabel");
      this.columnHeaterLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      this.columnHeaterLabel.Name = "columnHeaterLabel";
      this.columnHeaterLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.columnHeaterLabel.Offline = false;
      this.columnHeaterLabel.WordWrap = true;
      this.columnHeaterLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      // 
      // ELSDControlPanel
      // 
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.Controls.Add(this.columnHeaterPanel);
      this.Controls.Add(this.mainPanel);
      this.Controls.Add(this.iconPanel);
      this.Name = "ELSDControlPanel";
      resources.ApplyResources(this, "$this");
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
      ((System.ComponentModel.ISupportInitialize)(this.signal)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleTitle)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusLed2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressure)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.signalUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTube)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.driftTubeSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointUnits)).EndInit();
      this.iconPanel.ResumeLayout(false);
      this.mainPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.errorText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
      this.columnHeaterPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterSetPoint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterUnits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeater)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnHeaterLabel)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Reconnects with the arguments saved by the last ConnectToServer call.
    /// </summary>
    private bool ReconnectToServer()
    {
      return ConnectToServer( theConsoleArgs );
    }

    /// <summary>
    /// Builds the remote system from the console arguments, publishes it in Globals.Remote, sets
    /// the global system style and fetches this panel's interface. Success means an interface was
    /// obtained; exceptions are logged and return false.
    /// </summary>
    public bool ConnectToServer( string consoleArgs )
    {
      bool succeeded = false;
      theConsoleArgs = consoleArgs;

      Connection connections = new Connection();
      // The console button gets the same arguments so Launch Console can reuse them.
      cpConsoleButton1.ConsoleArgs = consoleArgs;
 
      try
      {
        IRemote instrumentsystem = connections.CreateRemoteSystem( consoleArgs );
        Globals.Remote = instrumentsystem;

        string slist=instrumentsystem.RemoteSystem.SystemConfigXml;

        // The style defaults to Acquity and switches to NanoAcquity only when pump 0 exists and
        // answers the IsNanoPump command as true.
        Globals.systemStyle.Type = AcquitySettings.SystemTypes.Acquity;
        bool isNano = false;
        IInstrumentBase pump = instrumentsystem.RemoteSystem.Pump(0);
        if( pump != null )
        {
          isNano = pump.DoCommand( "<IsNanoPump/>" );
          if( isNano )
            Globals.systemStyle.Type = AcquitySettings.SystemTypes.NanoAcquity;
        }

        // While MassLynx is running, the instrument list replaces the system config XML as the
        // input to SetType.
        bool massLynxIsActive = Globals.MassLynxIsRunning();
        if (massLynxIsActive)
        {
          slist = instrumentsystem.RemoteSystem.InstrumentList;
        }
        Globals.systemStyle.SetType( slist );

        // Without a valid identity the interface stays null even if the remote system was created.
        iRemoteELSD = validIdentity ? (IRemoteELSD)instrumentsystem.GetControlPanelRemoteInterface( configID != null ? configID : identityInfo.InstrumentType ) : null;
        succeeded = iRemoteELSD != null;
        TraceLog.Write( TraceLevel.Info, "ConnectToServer : " + succeeded.ToString(), "ELSD Control Panel" );

        bool columnHeaterPresent = false;
        if( succeeded )
          columnHeaterPresent = iRemoteELSD.ColumnHeaterPresent;
        // Without a column heater its panel is hidden, the icon panel moves into its place and the
        // control width shrinks to main plus icon panel.
        if( columnHeaterPresent )
        {
          this.columnHeaterPanel.Visible = true;
        }
        else
        {
          this.columnHeaterPanel.Visible = false;
          this.iconPanel.Location = this.columnHeaterPanel.Location;
          this.Width = this.mainPanel.Width + this.iconPanel.Width;
        }

      }
      catch( Exception e )
      {
        TraceLog.WriteException( e );
        succeeded = false;
      }

      // Updates are enabled even after a failure; the polling handler then reports offline while
      // the interface is null.
      realtimeThread.EnableUpdates = true;

      return succeeded;
    }

    /// <summary>
    /// Asks the user to confirm, with a caption built from the current lamp state, then sends the
    /// opposite state. It returns true whenever the prompt was shown, including a No answer, and
    /// false when not connected or on an exception.
    /// </summary>
    public bool SetLamp()
    {
      bool succeeded = false;
      try
      {
        if(iRemoteELSD != null)
        {
          // prompt the user
          string caption = string.Empty;
          if( bLampOn )
            caption = String.Format( Resources.GetString( "ELSDControlPanel_SetLampCaption" ), Resources.GetString( "ELSDControlPanel_SetLampOn" ) );
          else
            caption = String.Format( Resources.GetString( "ELSDControlPanel_SetLampCaption" ), Resources.GetString( "ELSDControlPanel_SetLampOff" ) );
          string cmdText = Resources.GetString( "ELSDControlPanel_SetLampPrompt" );

          if( AcquityMessageBox.Show( caption, cmdText, MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question, this.identityInfo, "set_lamp" ) == DialogResult.Yes )
            this.iRemoteELSD.SetLamp(!bLampOn);

          succeeded = true;
        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
        succeeded = false;
      }
      return succeeded;
    }

    /// <summary>
    /// Returns false when not connected or when the remote reset throws.
    /// </summary>
    public bool ResetInstrument()
    {
      bool succeeded = false;
      try
      {
        if(iRemoteELSD != null)
        {
          iRemoteELSD.ResetELSD();
          succeeded = true;
        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
        succeeded = false;
      }
      return succeeded;
    }

    /// <summary>
    /// Returns false when not connected or when the remote autozero throws.
    /// </summary>
    public bool Autozero()
    {
      bool succeeded = false;
      try
      {
        if(iRemoteELSD != null)
        {
          iRemoteELSD.Autozero();
          succeeded = true;
        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
        succeeded = false;
      }
      return succeeded;
    }

    #endregion

    #region Event Handlers    
    private void resetMenu_Click(object sender, System.EventArgs e)
    {
      ResetInstrument();
    }

    private void autozeroMenu_Click(object sender, System.EventArgs e)
    {
      Autozero();
    }

    /// <summary>
    /// Pick the proper Lamp images based on lamp state and exclusive owner
    /// </summary>
    private void SetLampControl(bool isLampOn, bool isLampAvailable, bool isLampError)
    {
      // An error image takes priority over on/off. Enabled follows availability separately, so an
      // error image is always disabled.
      if (isLampError)
        lampButton2.Image = lampError;
      else
        lampButton2.Image = isLampOn ? lampOn : lampOff;

      lampButton2.Enabled = isLampAvailable;
    }

    /// <summary>
    /// Sink for MouseUp event. Implements context popup menu.
    /// </summary>
    private void consoleLabel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Only the right button opens the shared popup, at the mouse point converted to screen
      // coordinates.
      if ( e.Button == MouseButtons.Right )
      {
        // Use TrackPopup() to launch the menu with the popup active
        this.popup.TrackPopup(this.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
      }
    }

    private void lampButton_Click(object sender, System.EventArgs e)
    {
      SetLamp();
    }

    private void MenuItemOnlineOffline(Object sender, EventArgs e)
    {
      // Enabled only with an interface and without exclusive ownership.
      if( iRemoteELSD != null )
        ((MenuCommand)sender).Enabled = !Exclusive;
      else
        ((MenuCommand)sender).Enabled = false;
    }

    private void MenuItemNotExclusive(Object sender, EventArgs e)
    {
      // Same rule as the online/offline handler: enabled only when connected and not exclusive.
      if( iRemoteELSD != null )
        ((MenuCommand)sender).Enabled = !Exclusive;
      else
        ((MenuCommand)sender).Enabled = false;
    }

    private void helpMenu_Click(object sender, System.EventArgs e)
    {
      // Reads the current help ID into the filename and keyword fields, then points help at the
      // detector parameters topic and shows it.
      F1HelpFilter.GetHelpID( ref filename, ref keyword );
      F1HelpFilter.SetHelpID( identityInfo, this, "Setting_the_Detector_Parameters" );
      F1HelpFilter.ShowContextHelp();
    }

    // Dialog for setting gain
    private void gain_Click( object sender, EventArgs e )
    {
      // The dialog is prefilled from the gain label: the Off text becomes 0, and any other text is
      // parsed invariantly ("12" becomes 12.0). OK writes the new gain to the instrument.
      ELSDGainForm dialogGain = new ELSDGainForm();
      if( this.gain.Text == Resources.GetString( "ELSD_Off" ) )
        dialogGain.Gain = 0.0f;
      else
        dialogGain.Gain = Convert.ToSingle( this.gain.Text, NumberFormatInfo.InvariantInfo );

      if( dialogGain.ShowDialog() == DialogResult.OK )
        this.iRemoteELSD.Gain = dialogGain.Gain;
    }

    private void gasPressureSetPoint_Click(object sender, System.EventArgs e)
    {
      ELSDGasFlowForm dialogGasPressure = new ELSDGasFlowForm();
      // The displayed pressure is divided by the conversion factor to return to raw units; with
      // factor 2, "5.000000" prefills 2.5.
      dialogGasPressure.GasPressure = Convert.ToSingle( this.gasPressure.Text ) / (float)Globals.PressureConversionFactor;

      if (dialogGasPressure.ShowDialog() == DialogResult.OK)
      {
        this.iRemoteELSD.GasPressure = dialogGasPressure.GasPressure;
      }
    }

    private void nebulizerSetPoint_Click(object sender, System.EventArgs e)
    {
      ELSDNebulizerForm dialogNebulizer = new ELSDNebulizerForm();

      // Whether the dialog offers cooling comes from the identity's NEBULIZER_HAS_COOLER setting.
      // The last polled temperature is the starting level, and the polled limit is sent back
      // unchanged.
      dialogNebulizer.HasCooler = identityInfo.GetCustomBool( "NEBULIZER_HAS_COOLER" );
      dialogNebulizer.PowerLevel = this.nebulizerTemperature;
      if( dialogNebulizer.ShowDialog() == DialogResult.OK )
      {
        this.iRemoteELSD.SetNebulizerTemperature( dialogNebulizer.PowerLevel, this.nebulizerTemperatureLimit );
      }
    }
    private void driftTubeSetPoint_Click(object sender, System.EventArgs e)
    {
      ELSDTemperaturesForm dialogDriftTube = new ELSDTemperaturesForm();
      // Drift tube set points are bounded to 5–100 in the dialog, and both set point and limit
      // start from the last poll.
      dialogDriftTube.Minimum = 5;
      dialogDriftTube.Maximum = 100;
      dialogDriftTube.SetPoint = this.driftTubeTemperature;
      dialogDriftTube.Limit = this.driftTubeTemperatureLimit;

      dialogDriftTube.TemperatureChannel = Resources.GetString("SetDriftTubeTemperature");

      if( dialogDriftTube.ShowDialog() == DialogResult.OK )
      {
        this.iRemoteELSD.SetDriftTubeTemperature( dialogDriftTube.SetPoint, dialogDriftTube.Limit );
      }
    }
    private void columnHeaterSetPoint_Click(object sender, System.EventArgs e)
    {
      ELSDTemperaturesForm dialogColumnHeater = new ELSDTemperaturesForm();
      // The column heater uses the same dialog with a 5–150 range.
      dialogColumnHeater.Minimum = 5;
      dialogColumnHeater.Maximum = 150;
      dialogColumnHeater.SetPoint = this.columnHeaterTemperature;
      dialogColumnHeater.Limit = this.columnHeaterTemperatureLimit;
      dialogColumnHeater.TemperatureChannel = Resources.GetString("ColumnHeaterTemperatureChannel");

      if( dialogColumnHeater.ShowDialog() == DialogResult.OK )
      {
        this.iRemoteELSD.SetColumnHeaterTemperature( dialogColumnHeater.SetPoint, dialogColumnHeater.Limit );
      }
    }
    private void alarmHelp_Click(object sender, System.EventArgs e)
    {
      string alarmPage = null;
      // With no alarm ID nothing happens. IDs below 3000 open a page in the sub help file, e.g.
      // 1234 gives HelpSubFileAlarmPage + "/Alarm_Help_1234.htm"; higher IDs open one in the main
      // help file.
      if(alarmID>-1)
      {
        if(alarmID<3000)
        {
          alarmPage = identityInfo.HelpSubFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
          F1HelpFilter.SetHelpID( this, identityInfo.HelpSubFile + ".chm::", alarmPage, identityInfo.HelpFile + ".chm" );
        }
        else
        {
          alarmPage = identityInfo.HelpFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
          F1HelpFilter.SetHelpID( this, "", alarmPage, identityInfo.HelpFile + ".chm" );
        }
        F1HelpFilter.ShowContextHelp();
        // After showing the alarm page, help is pointed back at the detector parameters topic for
        // later F1 presses.
        F1HelpFilter.SetHelpID( identityInfo, this, "Setting_the_Detector_Parameters" );
      }

    }

    #endregion

    #region Private Properties
    /// <summary>
    /// Shared by every instance and assigned by each constructor that has a valid identity.
    /// </summary>
    private static string helpFile = null;
    #endregion
  }
}
