/*
 * Shows up to seven rows of live pump, valve and flow readings from a remote instrument interface,
 * each row a name label beside a value label. The constructor reuses any shared connection in
 * Globals.Remote to get the "WPC" interface, builds the labels, maps them into the pumps grid and
 * hooks two RealtimeThread events. One handler supplies the status XML through an out parameter,
 * and the other parses that XML string into the grid and pushes offline state to the child
 * controls. Updates begin once either ConnectToServer overload sets EnableUpdates to true, and
 * Dispose sets it false and detaches both handlers. A label given a program through EnableLink
 * shows a hand cursor and starts that program when clicked.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using Microsoft.Win32;
using System.Drawing.Imaging;
using Microsoft.Samples;
using WDHCPServerSvcLib;

using	ElveZa;				//	utilities
using   ElveZa.Remote;		// remoting interface
using Talrelor.WPC.IRemote;


namespace ElveZa
{

	/// <summary>
	/// Summary description for ElveZa.WPCControlPanel.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.Guid("21C18E1B-916B-4ccd-8A88-FD023EADB598")]
    public class WPCControlPanel : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Owns toolTip1, which is created with this container; it is disposed only when Dispose
        /// runs with disposing true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Two-space gap placed between readings in a value label, e.g. "1511.811011 psi  0.500000
        /// mL/min".
        /// </summary>
        private static string sep = "  ";

        /// <summary>
        /// Created in the constructor; ConnectToServer sets its EnableUpdates flag to true and
        /// Dispose sets it to false.
        /// </summary>
        private RealtimeThread realtimeThread;
        /// <summary>
        /// Recomputed on every display event and copied into each IConsoleControl child at the end
        /// of that handler.
        /// </summary>
        private bool isOffline;
        /// <summary>
        /// Nothing in this class assigns it, so its default false is what the display event copies
        /// to each console child.
        /// </summary>
        private bool Exclusive;
        /// <summary>
        /// Backing field for RoundedCorners; rounded records that the corners have already been
        /// cut, so OnLayout cuts them only once.
        /// </summary>
        private bool roundedCorners;
        private bool rounded;
        /// <summary>
        /// Holds the arguments from the last ConnectToServer call, so ReconnectToServer can repeat
        /// the connection without them.
        /// </summary>
        private string theConsoleArgs;
        /// <summary>
        /// Null means no remote link; both realtime handlers test it before every use.
        /// </summary>
        private IRemoteWPC iRemoteWPC;
               
        private System.Windows.Forms.ToolTip toolTip1;
        private WPCConsoleLabel name1;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private WPCConsoleLabel field1;
        private WPCConsoleLabel name2;
        private WPCConsoleLabel name3;
        private WPCConsoleLabel name4;
        private WPCConsoleLabel name5;
        private WPCConsoleLabel name6;
        private WPCConsoleLabel name7;
        private WPCConsoleLabel field2;
        private WPCConsoleLabel field3;
        private WPCConsoleLabel field4;
        private WPCConsoleLabel field5;
        private WPCConsoleLabel field6;
        private WPCConsoleLabel field7;
        private ConsoleStatusLED statusLEDResource;

        /// <summary>
        /// Row k holds the name label in column 0 and the value label in column 1; seven rows,
        /// filled in the constructor.
        /// </summary>
        private WPCConsoleLabel[ , ] pumps;		// 0..n labels with name / 0..n labels with values

#region Internal Macros

        // Utility  
        internal class WPCConsoleLabel : ConsoleLabel
        {

            /// <summary>
            /// Holds the cursor that was in place before the hand cursor was set; it is non-null
            /// only while the pointer is over a linked label.
            /// </summary>
            private System.Windows.Forms.Cursor m_cursor1;
            private bool linked = false;
            /// <summary>
            /// Path relative to the install folder, appended to the directory derived in
            /// OnMouseClick.
            /// </summary>
            private string m_programName = string.Empty;

            //----------------------------------------------------
            //	Use this function to  enable an ASSOCIATED program to be executed when a 
            //	console control on the WPC Control Panel is hilighted / selected
            //----------------------------------------------------
            public void EnableLink( string programName)
            {
                // Calling it again simply replaces the program, so the display handler can call it
                // on every update.
                linked = true;
                m_programName = programName;
            }
            //----------------------------------------------------
            protected override void OnMouseEnter( EventArgs e )
            {
                // The null check stops a second enter event from overwriting the saved cursor with
                // the hand cursor.
                if ( linked && m_cursor1 == null ) // do it once
                {
                    m_cursor1 = Cursor;
                    Cursor = Cursors.Hand;
                }
                base.OnMouseEnter( e );
            }
            
            protected override void OnMouseLeave( EventArgs e )
            {
                // Restores the saved cursor and clears it, so the next enter saves afresh.
                if ( linked && m_cursor1 != null )
                {
                    Cursor = m_cursor1;
                    m_cursor1 = null;
                }
                base.OnMouseLeave( e );
            }
            
            protected override void OnMouseClick( MouseEventArgs e )
            {
                if ( linked )
                {
                    // The directory is HTMLDirectory cut at its last backslash, e.g.
                    // "C:\Inst\Manuals" becomes "C:\Inst", and with "bin\FODiagnostics.exe" the
                    // started path is "C:\Inst\bin\FODiagnostics.exe".
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\talrelor\instruments", false); 
                    string dir = rk.GetValue( "HTMLDirectory" ).ToString();
                    dir = dir.Substring( 0, dir.LastIndexOf('\\') ); // strip /Manuals
                    Process.Start( new ProcessStartInfo( dir + "\\" + m_programName ) );
                    base.OnMouseClick( e );
                }
            }
        }  // end of internal class WPCControlLabel
        
#endregion Internal Macros

        //-----------------------------------------------------------------------
        //	0.	Construction 
        //-----------------------------------------------------------------------
        public WPCControlPanel()
        {
            // Any exception here is logged rather than thrown, so the control is still created;
            // fields set after the failing step remain null.
            try
            {
                // This is critical when running inside Excel to avoid painting corruption
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

#region Debug Trace

                // Must run before the TraceLog.Write calls below.
                TraceLog.Initialize(
                        "AcquityConsoleLog.txt",
                        true
                    );
            
#endregion Debug Trace

                statusLEDResource = new ConsoleStatusLED();			// local resource

                // First line of defense: Verify that required COM components are registered
                Utilities.DemandLoad();

                bool bConnected = false;

                // setup remoting

                if (Globals.Remote != null)
                {
                    // Only reuses a connection that already exists; otherwise iRemoteWPC stays
                    // null until a ConnectToServer overload sets it.
                    iRemoteWPC = (IRemoteWPC)Globals.Remote.GetControlPanelRemoteInterface("WPC");
                }

                bConnected = (iRemoteWPC != null);

                // Logs whether the interface was obtained; the real connection work happens in
                // ConnectToServer.
                TraceLog.Write(System.Diagnostics.TraceLevel.Info, "ConnectToServer : " + bConnected.ToString(), "WPC Control Panel");

                //--------------------------------------------------------------

                InitializeComponent();

                // Must follow InitializeComponent, because the labels are created there and would
                // be null before it.
                pumps = new WPCConsoleLabel[ 7, 2 ];
                pumps[ 0, 0 ] = name1;
                pumps[ 0, 1 ] = field1;
                pumps[ 1, 0 ] = name2;
                pumps[ 1, 1 ] = field2;
                pumps[ 2, 0 ] = name3;
                pumps[ 2, 1 ] = field3;
                pumps[ 3, 0 ] = name4;
                pumps[ 3, 1 ] = field4;
                pumps[ 4, 0 ] = name5;
                pumps[ 4, 1 ] = field5;
                pumps[ 5, 0 ] = name6;
                pumps[ 5, 1 ] = field6;
                pumps[ 6, 0 ] = name7;
                pumps[ 6, 1 ] = field7;

                // start a realtime status update thread for the panel
                realtimeThread = new RealtimeThread(this);
                // Both handlers are attached here, but status only flows once ConnectToServer sets
                // EnableUpdates to true.
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        //-----------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // If construction failed before realtimeThread was created, the exception raised here
            // is swallowed, so components and the base class are still disposed.
            try
            {
                // stop the realtime thread	
                realtimeThread.EnableUpdates = false;
                // and remove the event references
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                // Removing a new delegate works because delegates compare equal on target and
                // method, so this detaches the one added in the constructor.
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
            catch (Exception)
            {}

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //-----------------------------------------------------------------------
        //	1.	
        //-----------------------------------------------------------------------
        // the initial register function is called when the control is created
        [System.Runtime.InteropServices.ComRegisterFunction] //  reregister ActiveX control as Safe for Scripting
        public static void RegisterFunction(Type t)
        {
            // Called by COM registration for this type through the ComRegisterFunction attribute,
            // and passes the type on to ComHelper.
            ComHelper.RegisterSafeForScripting(t);
        }

        //-----------------------------------------------------------------------
        //	2.	UNREGISTER ActiveX control as Safe for Scripting
        //-----------------------------------------------------------------------
        // The unregister function is called on control unregistration
        [System.Runtime.InteropServices.ComUnregisterFunction()]
        public static void UnregisterFunction(Type t)
        {
            // Counterpart of RegisterFunction, run when the type is unregistered from COM.
            ComHelper.UnregisterSafeForScripting(t);
        }

        //-----------------------------------------------------------------------
        //	IV.	VisualStudio.NET Hidden Stuff
        //-----------------------------------------------------------------------
        #region VisualStudio
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPCControlPanel));
            this.name1 = new WPCConsoleLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.field1 = new WPCConsoleLabel();
            this.name2 = new WPCConsoleLabel();
            this.name3 = new WPCConsoleLabel();
            this.name4 = new WPCConsoleLabel();
            this.name5 = new WPCConsoleLabel();
            this.name6 = new WPCConsoleLabel();
            this.name7 = new WPCConsoleLabel();
            this.field2 = new WPCConsoleLabel();
            this.field3 = new WPCConsoleLabel();
            this.field4 = new WPCConsoleLabel();
            this.field5 = new WPCConsoleLabel();
            this.field6 = new WPCConsoleLabel();
            this.field7 = new WPCConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.name1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.name2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.name3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.name4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.name5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.name6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.name7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.field7)).BeginInit();
            this.SuspendLayout();
            // 
            // name1
            // 
            this.name1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.name1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.name1.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.name1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.name1.DecimalPlaces = -1;
            this.name1.Exclusive = false;
            this.name1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.name1.ForeColor = System.Drawing.Color.SlateGray;
            this.name1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.name1, "name1");
            this.name1.Name = "name1";
            this.name1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.name1.Offline = false;
            this.name1.TabIndex = 0;
            this.name1.WordWrap = false;

            this.toolTip1.ShowAlways = true;
            // 
            // field1
            // 
            this.field1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.field1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.field1.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.field1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.field1.DecimalPlaces = -1;
            this.field1.Exclusive = false;
            this.field1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.field1.ForeColor = System.Drawing.Color.SlateGray;
            this.field1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.field1, "field1");
            this.field1.Name = "field1";
            this.field1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.field1.Offline = false;
            this.field1.TabIndex = 1;
            this.field1.WordWrap = false;
            // 
            // name2
            // 
            this.name2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.name2.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.name2.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.name2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.name2.DecimalPlaces = -1;
            this.name2.Exclusive = false;
            this.name2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.name2.ForeColor = System.Drawing.Color.SlateGray;
            this.name2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.name2, "name2");
            this.name2.Name = "name2";
            this.name2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.name2.Offline = false;
            this.name2.TabIndex = 2;
            this.name2.WordWrap = false;
            // 
            // name3
            // 
            this.name3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.name3.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.name3.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.name3.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.name3.DecimalPlaces = -1;
            this.name3.Exclusive = false;
            this.name3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.name3.ForeColor = System.Drawing.Color.SlateGray;
            this.name3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.name3, "name3");
            this.name3.Name = "name3";
            this.name3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.name3.Offline = false;
            this.name3.TabIndex = 3;
            this.name3.WordWrap = false;
            // 
            // name4
            // 
            this.name4.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.name4.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.name4.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.name4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.name4.DecimalPlaces = -1;
            this.name4.Exclusive = false;
            this.name4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.name4.ForeColor = System.Drawing.Color.SlateGray;
            this.name4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.name4, "name4");
            this.name4.Name = "name4";
            this.name4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.name4.Offline = false;
            this.name4.TabIndex = 4;
            this.name4.WordWrap = false;
            // 
            // name5
            // 
            this.name5.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.name5.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.name5.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.name5.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.name5.DecimalPlaces = -1;
            this.name5.Exclusive = false;
            this.name5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.name5.ForeColor = System.Drawing.Color.SlateGray;
            this.name5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.name5, "name5");
            this.name5.Name = "name5";
            this.name5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.name5.Offline = false;
            this.name5.TabIndex = 5;
            this.name5.WordWrap = false;
            // 
            // name6
            // 
            this.name6.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.name6.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.name6.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.name6.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.name6.DecimalPlaces = -1;
            this.name6.Exclusive = false;
            this.name6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.name6.ForeColor = System.Drawing.Color.SlateGray;
            this.name6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.name6, "name6");
            this.name6.Name = "name6";
            this.name6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.name6.Offline = false;
            this.name6.TabIndex = 6;
            this.name6.WordWrap = false;
            // 
            // name7
            // 
            this.name7.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.name7.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.name7.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.name7.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.name7.DecimalPlaces = -1;
            this.name7.Exclusive = false;
            this.name7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.name7.ForeColor = System.Drawing.Color.SlateGray;
            this.name7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.name7, "name7");
            this.name7.Name = "name7";
            this.name7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.name7.Offline = false;
            this.name7.TabIndex = 7;
            this.name7.WordWrap = false;
            // 
            // field2
            // 
            this.field2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.field2.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.field2.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.field2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.field2.DecimalPlaces = -1;
            this.field2.Exclusive = false;
            this.field2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.field2.ForeColor = System.Drawing.Color.SlateGray;
            this.field2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.field2, "field2");
            this.field2.Name = "field2";
            this.field2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.field2.Offline = false;
            this.field2.TabIndex = 8;
            this.field2.WordWrap = false;
            // 
            // field3
            // 
            this.field3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.field3.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.field3.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.field3.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.field3.DecimalPlaces = -1;
            this.field3.Exclusive = false;
            this.field3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.field3.ForeColor = System.Drawing.Color.SlateGray;
            this.field3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.field3, "field3");
            this.field3.Name = "field3";
            this.field3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.field3.Offline = false;
            this.field3.TabIndex = 9;
            this.field3.WordWrap = false;
            // 
            // field4
            // 
            this.field4.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.field4.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.field4.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.field4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.field4.DecimalPlaces = -1;
            this.field4.Exclusive = false;
            this.field4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.field4.ForeColor = System.Drawing.Color.SlateGray;
            this.field4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.field4, "field4");
            this.field4.Name = "field4";
            this.field4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.field4.Offline = false;
            this.field4.TabIndex = 10;
            this.field4.WordWrap = false;
            // 
            // field5
            // 
            this.field5.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.field5.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.field5.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.field5.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.field5.DecimalPlaces = -1;
            this.field5.Exclusive = false;
            this.field5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.field5.ForeColor = System.Drawing.Color.SlateGray;
            this.field5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.field5, "field5");
            this.field5.Name = "field5";
            this.field5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.field5.Offline = false;
            this.field5.TabIndex = 11;
            this.field5.WordWrap = false;
            // 
            // field6
            // 
            this.field6.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.field6.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.field6.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.field6.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.field6.DecimalPlaces = -1;
            this.field6.Exclusive = false;
            this.field6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.field6.ForeColor = System.Drawing.Color.SlateGray;
            this.field6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.field6, "field6");
            this.field6.Name = "field6";
            this.field6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.field6.Offline = false;
            this.field6.TabIndex = 12;
            this.field6.WordWrap = false;
            // 
            // field7
            // 
            this.field7.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.field7.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleValue;
            this.field7.ConsoleFontStyle = ElveZa.FontStyleType.BoldVerySlatethereGray;
            this.field7.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.field7.DecimalPlaces = -1;
            this.field7.Exclusive = false;
            this.field7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.field7.ForeColor = System.Drawing.Color.Navy;
            this.field7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.field7, "field7");
            this.field7.Name = "field7";
            this.field7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.AlphaNumeric;
            this.field7.Offline = false;
            this.field7.TabIndex = 13;
            this.field7.WordWrap = false;
            // 
            // WPCControlPanel
            // 
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Controls.Add(this.field7);
            this.Controls.Add(this.field6);
            this.Controls.Add(this.field5);
            this.Controls.Add(this.field4);
            this.Controls.Add(this.field3);
            this.Controls.Add(this.field2);
            this.Controls.Add(this.name7);
            this.Controls.Add(this.name6);
            this.Controls.Add(this.name5);
            this.Controls.Add(this.name4);
            this.Controls.Add(this.name3);
            this.Controls.Add(this.name2);
            this.Controls.Add(this.field1);
            this.Controls.Add(this.name1);
            this.Name = "WPCControlPanel";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.name1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.name2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.name3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.name4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.name5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.name6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.name7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.field7)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion VisualStudio

        //-----------------------------------------------------------------------
        //	V.	Remoting
        //-----------------------------------------------------------------------
        private bool ReconnectToServer()
        {
            // Repeats the last full connection, using the arguments saved by either overload.
            return ConnectToServer( theConsoleArgs );
        }

        //-----------------------------------------------------------------------
        //	Connect to the instrument online/remote interface and initialize status.
        //-----------------------------------------------------------------------
        public bool ConnectToServer(string consoleArgs)
        {
            // Starts as true and turns false only when the catch below runs.
            bool bConnected = true;
            theConsoleArgs = consoleArgs;

            // Used only when no shared connection exists yet.
            Connection connection = new Connection();

            try
            {
                // see if this control, for some reason, already has connection
                if (Globals.Remote == null)
                {
                    // Globals.Remote is static and shared, so a connection created here is also
                    // what later instances find in their constructors.
                    Globals.Remote = connection.CreateRemoteSystem(consoleArgs);
                }

                if (iRemoteWPC == null)
                {
                    // Keeps an interface already set by the constructor or by the other overload.
                    iRemoteWPC = (IRemoteWPC)Globals.Remote.GetControlPanelRemoteInterface("WPC");
                }

                // extract the system configuration information
                string configurationXml = Globals.Remote.RemoteSystem.SystemConfigXml;

                // determine the system type
                Globals.systemStyle.Type = AcquitySettings.SystemTypes.Acquity;

            // The type gets a default first; when the Globals running check returns true,
            // InstrumentList replaces SystemConfigXml as the XML handed to SetType.
            if( Globals.MassLynxIsRunning() )
	        {
		        configurationXml = Globals.Remote.RemoteSystem.InstrumentList;
	        }

            Globals.systemStyle.SetType(configurationXml);

#region Hack
      
            // Clear endpoint			
	        WDHCPServerSvcObj wdhcp = new WDHCPServerSvcObjClass();
	        // Removes the "WPCip"/"WPCmac" entry through the DHCP server service COM object; an
	        // exception here also reaches the catch and makes the call return false.
	        wdhcp.Remove( "WPCip", "WPCmac");
#endregion Hack
            
        }
            catch(Exception ex)
        {
            TraceLog.WriteException( ex);
            // The remote objects obtained before the failure stay assigned.
            bConnected = false;
        }

            // Runs whether or not the connection succeeded; the handlers treat a null interface as
            // offline.
            realtimeThread.EnableUpdates = true;

            return bConnected;
    }
            
        //------------------------------------------------------------
        public bool ConnectToServer( IRemoteWPC triton, string consoleArgs )
        {
            // Takes a ready-made interface and skips Globals.Remote, the configuration and the
            // DHCP step, so it always returns true.
            theConsoleArgs = consoleArgs;

            // Replaces any interface obtained earlier.
            iRemoteWPC = triton;

            // start updating realtime data
            realtimeThread.EnableUpdates = true;

            return true;

    }
        
        //-----------------------------------------------------------------------
        //	RefreshData fills the console with calculated data.
        //-----------------------------------------------------------------------	
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            try
            {
                // When the interface is null, the else branch below sets isOffline to true
                // instead.
                if (iRemoteWPC != null)
                    isOffline = !iRemoteWPC.IsOnLine;

                if (iRemoteWPC != null && oStatusXml != null)
                {
                    // Clears all seven rows first, so rows left over from devices no longer
                    // reported go blank; 7 matches the first dimension of pumps.
                    for (int k = 0; k < 7; k++)
                    {
                        pumps[ k, 0 ].TruncatedText = string.Empty;
                        pumps[ k, 1 ].TruncatedText = string.Empty;
                    }

                    // The next free row; each recognised device takes one row, a PCM takes three,
                    // and unrecognised elements take none.
                    int index=0;
                    string statusXml = (string)oStatusXml;

                    XmlDocument doc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.LoadXml(statusXml);
                    XmlNode root = doc.DocumentElement;
                    // Only the direct children of the root are treated as devices.
                    XmlNodeList nl = root.ChildNodes;
                
                    //  Iterate through Device Status, getting the interesting data for each device
                    //	<W600_1>
                    //    <Name>Binary Pump-1</Name>
                    //    <CompositionA>50.000000</CompositionA>
                    //    <CompositionB>50.000000</CompositionB>
                    //    <CompositionC>0.000000</CompositionC>
                    //    <CompositionD>0.000000</CompositionD>
                    //    <Pressure>1511.811011</Pressure>
                    //    <Flow>0.500000</Flow>
                    //  </W600_1>
                    //  <BGM_1>
                    //    <Name>Dual Pump-1</Name>
                    //    <CompositionA>50.000000</CompositionA>
                    //    <CompositionB>50.000000</CompositionB>
                    //    <CompositionC>0.000000</CompositionC>  // maybe not
                    //    <CompositionD>0.000000</CompositionD>  // maybe not
                    //    <Pressure>1511.811011</Pressure>
                    //    <Flow>0.500000</Flow>
                    //  </BGM_1>
                    //  <FO_1>
                    //    <Name>Fluidic Organizer-1</Name>
                    //    <Valve1>1</Valve1>
                    //    <Valve2>2</Valve2>
                    //    <Valve3>1</Valve3>
                    //  </FO_1>
                    //  <PCM_1>
                    //    <NameA>Analog-A</NameA>
                    //    <PressureA>0.000000</PressureA>
                    //    <FlowA>0.000000</FlowA>
                    //    <NameB>Analog-B</NameB>
                    //    <PressureB>0.000000</PressureB>
                    //    <FlowB>0.000000</FlowB>
                    //    <NameC>Analog-C</NameC>
                    //    <PressureC>0.000000</PressureC>
                    //    <FlowC>0.000000</FlowC>
                    //  </PCM_1>

                    foreach(XmlNode deviceNode in nl)
                    {
                        // Devices are matched by the prefix of the element name, so "W600_1" and
                        // "W600_2" each get their own row.
                        string deviceName=deviceNode.Name;

                        // With the sample values above, the value row reads "1511.811011 psi
                        // 0.500000 mL/min  A 50.000000 %  B 50.000000 %  C 0.000000 %  D 0.000000
                        // %". A missing child element makes the indexer return null, and the
                        // InnerText access then throws into the catch below, leaving the rows
                        // filled so far.
                        if (deviceName.StartsWith("W600"))		// Pump Control Box
                        {
                            pumps[ index, 0 ].TruncatedText = deviceNode[ "Name" ].InnerText;
                            pumps[ index, 1 ].TruncatedText = deviceNode[ "Pressure" ].InnerText + " psi";
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += deviceNode[ "Flow" ].InnerText + " mL/min";
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += "A " + deviceNode[ "CompositionA" ].InnerText + " %";
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += "B " + deviceNode[ "CompositionB" ].InnerText + " %";
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += "C " + deviceNode[ "CompositionC" ].InnerText + " %";
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += "D " + deviceNode[ "CompositionD" ].InnerText + " %";
                            index++;
                        }
                        else if (deviceName.StartsWith("BGM"))	// Dual Pump Control Box
                        {
                            // The key is built from the element name, e.g. "BGM_1" gives
                            // ...\WBGM_1\BGM_1; the key's default (unnamed) value holds the
                            // configuration.
                            string reg_path = @"Software\Talrelor\Instruments\WPrep\Configurations\WBGM_1\" + deviceName;
							
                            string config = string.Empty;
                            RegistryKey rk = Registry.LocalMachine.OpenSubKey( reg_path, false ); 
                            try
                            {
                                // A missing key leaves config empty, so the device is skipped
                                // below.
                                if (rk != null)
                                {
                                    // The cast throws if the default value is not a string; the
                                    // finally still closes the key.
                                    config = (string)rk.GetValue( "" );	
                                }
                            }
                            finally
                            {
                                if (rk != null) rk.Dispose();
                            }

                            // this Control is used only with a W2525
                            if ( config != null && config.Contains("W2525"))
                            {
								// Only reached when the configuration contains "W2525"; any other
								// BGM device takes no row and does not advance index.
								pumps[ index, 0 ].TruncatedText = deviceNode[ "Name" ].InnerText;
								pumps[ index, 0 ].EnableLink(@"bin\25X5Diagnostics.exe"); // clickable
                                // show error state as error, rather than as zero pressure/flow
                                string state = deviceNode[ "State" ].InnerText;							
                                // ToLower makes the test case-insensitive, so "Error" or "ERROR"
                                // also shows the State text in the strike-through style.
                                if (state.ToLower().Contains("error"))
									{
										pumps[ index, 1 ].TruncatedText = deviceNode[ "State" ].InnerText;
										pumps[ index, 1 ].ConsoleFontStyle =  FontStyleType.VerySlatethereGrayMediumStrikethrough ;
										}
								else {
									// The style must be reset here, because it stays in place from
									// an earlier update that showed an error.
									pumps[ index, 1 ].ConsoleFontStyle = FontStyleType.BoldVerySlatethereGray;						
										pumps[ index, 1 ].TruncatedText = deviceNode[ "Pressure" ].InnerText + " psi";
										pumps[ index, 1 ].TruncatedText += sep;
										pumps[ index, 1 ].TruncatedText += deviceNode[ "Flow" ].InnerText + " mL/min";
										pumps[ index, 1 ].TruncatedText += sep;
										pumps[ index, 1 ].TruncatedText += "A " + deviceNode[ "CompositionA" ].InnerText + " %";
										pumps[ index, 1 ].TruncatedText += sep;
										pumps[ index, 1 ].TruncatedText += "B " + deviceNode[ "CompositionB" ].InnerText + " %";
										}
				
                                index++;
							}
                        }
                        else if (deviceName.StartsWith("CFO") || deviceName.StartsWith("SFO") || deviceName.StartsWith("FO") )		// Fluidic Organizer
                        {
							// Fluidic organizers link to their diagnostics program and show the
							// valve positions, e.g. "V1 1  V2 2  V3 1", or the State text in
							// strike-through when it contains "error".
							pumps[ index, 0 ].TruncatedText = deviceNode[ "Name" ].InnerText;						
							pumps[ index, 0 ].EnableLink(@"bin\FODiagnostics.exe"); // clickable
								string  state = deviceNode[ "State" ].InnerText;							
                                if (state.ToLower().Contains("error"))
									{
										pumps[ index, 1 ].TruncatedText = deviceNode[ "State" ].InnerText;
										pumps[ index, 1 ].ConsoleFontStyle = FontStyleType.VerySlatethereGrayMediumStrikethrough;
										}
								else {
									pumps[ index, 1 ].ConsoleFontStyle = FontStyleType.BoldVerySlatethereGray;	
										pumps[ index, 1 ].TruncatedText = "V1 " + deviceNode[ "Valve1" ].InnerText;
										pumps[ index, 1 ].TruncatedText += sep;
										pumps[ index, 1 ].TruncatedText += "V2 " + deviceNode[ "Valve2" ].InnerText;
										pumps[ index, 1 ].TruncatedText += sep;
										pumps[ index, 1 ].TruncatedText += "V3 " + deviceNode[ "Valve3" ].InnerText;
										}
			
                            index++;
                        }
                        else if (deviceName.StartsWith("PCM"))		// M-Class PCM
                        {
                            // A single PCM element fills three consecutive rows for channels A, B
                            // and C, with flow before pressure, e.g. "0.000000 mL/min  0.000000
                            // psi".
                            pumps[ index, 0 ].TruncatedText = deviceNode[ "NameA" ].InnerText;
                            pumps[ index, 1 ].TruncatedText = deviceNode[ "FlowA" ].InnerText + " mL/min";
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += deviceNode[ "PressureA" ].InnerText + " psi";
                            index++;

                            pumps[ index, 0 ].TruncatedText = deviceNode[ "NameB" ].InnerText;
                            pumps[ index, 1 ].TruncatedText = deviceNode[ "FlowB" ].InnerText + " mL/min";
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += deviceNode[ "PressureB" ].InnerText + " psi";
                            index++;

                            pumps[ index, 0 ].TruncatedText = deviceNode[ "NameC" ].InnerText;
                            pumps[ index, 1 ].TruncatedText = deviceNode[ "FlowC" ].InnerText + " mL/min";
                            pumps[ index, 1 ].TruncatedText += sep;
    						pumps[ index, 1 ].TruncatedText += deviceNode[ "PressureC" ].InnerText + " psi";
							index++;
                        }
                        else if (deviceName.StartsWith("W1525"))	// Pump
                        {
                            // State comes first, with no error styling, followed by pressure, flow
                            // and compositions A and B only.
                            pumps[ index, 0 ].TruncatedText = deviceNode[ "Name" ].InnerText;
                            pumps[ index, 1 ].TruncatedText = deviceNode[ "State" ].InnerText;
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += deviceNode[ "Pressure" ].InnerText + " psi";
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += deviceNode[ "Flow" ].InnerText + " mL/min";
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += "A " + deviceNode[ "CompositionA" ].InnerText + " %";
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += "B " + deviceNode[ "CompositionB" ].InnerText + " %";
                            index++;
                        }
                        else if (deviceName.StartsWith("W2767"))	// Falcon
                        {
                            // Uses a fixed caption instead of a Name element, since only the two
                            // valve readings are read.
                            pumps[ index, 0 ].TruncatedText = "W2767 ";
                            pumps[ index, 1 ].TruncatedText = "LeftValve " + deviceNode[ "LeftValve" ].InnerText;
                            pumps[ index, 1 ].TruncatedText += sep;
                            pumps[ index, 1 ].TruncatedText += "RightValve " + deviceNode[ "RightValve" ].InnerText;
                            index++;
                        }
                    }
                    // More than five filled rows turns on scrolling; nothing here turns it off
                    // again when fewer rows come back later.
                    if (AutoScroll==false && index>5)
                    {
                        AutoScroll=true;
                    }
                }
                else
                {
                    // No interface or no status object counts as offline.
                    isOffline = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }

            // Runs even after an exception; true also invalidates the child labels.
            Invalidate(true);
			
            // Every IConsoleControl child, including the labels, gets the same offline and
            // exclusive state.
            foreach(Control c in Controls)
            {
                if (c is IConsoleControl)
                {
                    IConsoleControl consoleChild = (IConsoleControl)c;
                    consoleChild.Offline = isOffline;
                    consoleChild.Exclusive = Exclusive;
                }
            }
        }

        //-----------------------------------------------------------------------
        // one reason for subclassing to customize
        //-----------------------------------------------------------------------
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
	    {
            // Stays null when there is no interface or the read throws, and the display handler
            // then marks the panel offline.
            statusObject = null;
            try
            {
                if (iRemoteWPC != null)
                {
                    // The XML read here is the document that realtimeThread_DisplayStatusDataEvent
                    // casts back to a string and parses.
                    string x = iRemoteWPC.PumpStatusXml;
                    statusObject = x;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        //-----------------------------------------------------------------------
        //	Aesthetics
        //-----------------------------------------------------------------------
        public bool RoundedCorners 
        { 
            // Read only in OnLayout; setting it to true later rounds the corners at the next
            // layout, and setting it to false does not undo a cut already made.
            get 
            { 
                return roundedCorners; 
            } 

            set 
            { 
                roundedCorners = value; 
            } 
        }

        //-----------------------------------------------------------------------
        //-----------------------------------------------------------------------
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // The rounded flag limits the cut to the first layout pass after RoundedCorners is
            // true.
            if ( RoundedCorners && !rounded )
            {
                // Rounded corners must be cut out before painting begins or we'll leave unpainted squares that'll never
                // be repainted, so must be done in an OnLayout handler.
                ConsoleStyles.MakeRoundedCorners( this );
                rounded = true;
            }
            base.OnLayout( levent );
        }
    }
}
