/*
 * Builds a fixed-layout status page and the organizer's menus, then keeps the page current through
 * a RealtimeThread whose two events split the work: one fetches the sample manager's status XML
 * through IRemoteSM, and the other shows it. Updates run only while the form is active. A shelf
 * scan starts from the menu or the toolbar. Scan raises scanThread and starts a background worker
 * that polls isScanning and isConfiguring, which ShowStatus keeps setting from each status. When
 * the worker ends, the menus are enabled again and the display is flagged to reread the shelves.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// The sample organizer's main page (navigator node "SOName"): its state, temperature, shelves and the plate in
    /// the sample manager, refreshed from the sample manager's status, and the organizer's menus, which its
    /// interactive display (SOSchematicForm) shares: Control (stop flow, scan and store the shelf layout, reset the
    /// organizer or the sample manager), Configure (shelf check, plate sensor, module information), Maintain
    /// (plate transfer, disable the motors, log entry, reset NVRAM).
    /// It keeps the scan flags both pages look at: isScanning/isConfiguring from the status, scanThread while a
    /// scan it started runs, scanUpdateSchematicForm when a scan has ended and the display must read the shelves again.
    /// </summary>
    public class SampleOrganizerTopForm : ConsoleForm
    {
        /// <summary>The organizer's function texts while it scans its shelves or configures.</summary>
        public const string Scanning = "Scanning", Configuring = "Configuring";

        /// <summary>
        /// Every device action and status read on this page goes through this remote sample
        /// manager.
        /// </summary>
        readonly IRemoteSM iRemoteSM;
        readonly RealtimeThread realtimeThread;
        /// <summary>
        /// Used only to turn the status's LedState text into an LED mode; it is not added to the
        /// page.
        /// </summary>
        readonly ConsoleStatusLED statusLEDResource = new ConsoleStatusLED();
        /// <summary>
        /// These are internal rather than private, so other code in the assembly can reach these
        /// LEDs.
        /// </summary>
        internal ConsoleStatusLED powerLed = new ConsoleStatusLED(), statusLed = new ConsoleStatusLED();
        readonly ConsoleLabel stateText = new ConsoleLabel(), temperature = new ConsoleLabel(), setPoint = new ConsoleLabel(),
            shuttlePlate = new ConsoleLabel(), shelves = new ConsoleLabel(), plates = new ConsoleLabel();
        private MenuControl topMenu;
        public ConsoleToolBar toolbar;

        /// <summary>
        /// True from Scan until ScanCompleted; while it is set, every menu command built by Command
        /// is disabled.
        /// </summary>
        internal bool scanThread;
        /// <summary>
        /// Recomputed from each status's function text in ShowStatus, while ScanProc polls them
        /// from its worker.
        /// </summary>
        internal bool isScanning, isConfiguring;
        /// <summary>
        /// Set by ShowStatus, ScanCompleted and ResetSampleOrganizer; nothing in this class clears
        /// it.
        /// </summary>
        internal bool scanUpdateSchematicForm;
        /// <summary>Set when the motors were disabled from here; releasing the interactive display resets the sample manager and clears it.</summary>
        internal bool isSMMotorCurrentDisabled;
        /// <summary>
        /// DoWork runs ScanProc and RunWorkerCompleted runs ScanCompleted; Scan checks IsBusy so
        /// that a second scan cannot start while one is running.
        /// </summary>
        internal BackgroundWorker scanBackgroundWorker = new BackgroundWorker();
        internal string icsTokenName;

        public SampleOrganizerTopForm(IRemoteSM iRemote)
        {
            iRemoteSM = iRemote;
            icsTokenName = Identity.Info().FilenameRoot;
            Name = "SampleOrganizerTopForm";
            Text = Resources.GetString("SOName");
            FormBorderStyle = FormBorderStyle.None;
            Size = new Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);
            // Rows start at y 40 and step by 28, so after six rows y is 208 and the LEDs sit at
            // 218.
            int y = 40;
            AddRow(ref y, "SO_State", stateText);
            AddRow(ref y, "SO_SampleTemperature", temperature);
            AddRow(ref y, "SO_TemperatureSetPoint", setPoint);
            AddRow(ref y, "SO_InSampleManager", shuttlePlate);
            AddRow(ref y, "SO_Shelves", shelves);
            AddRow(ref y, "SO_Plates", plates);
            powerLed.SetBounds(20, y + 10, 16, 16);
            statusLed.SetBounds(44, y + 10, 16, 16);
            Controls.Add(powerLed);
            Controls.Add(statusLed);
            topMenu = AddMenu(this);
            toolbar = new ConsoleToolBar(Size, new ConsoleToolBar.ToolButton[]
            {
                ConsoleToolBar.ToolButton.StopFlow, ConsoleToolBar.ToolButton.ReturnHome, ConsoleToolBar.ToolButton.ScanSampleOrganizer
            });
            toolbar.Size = new Size(toolbar.Width, Height);
            Controls.Add(toolbar);
            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            // The scan button shares Scan_Click with the menu item, so both obey the same busy
            // check.
            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ScanSampleOrganizer, new ConsoleToolBar.ToolButtonDelegate(Scan_Click));
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Standard);
            ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Standard);
            ConsoleStyles.ChangeFont(topMenu, FontStyleType.MenuControl);
            // The handlers must be attached before Scan can call RunWorkerAsync.
            scanBackgroundWorker.DoWork += new DoWorkEventHandler(ScanProc);
            scanBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ScanCompleted);

            realtimeThread = new RealtimeThread(this);
            realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            // Polling runs only while this page is the active form; Deactivate pauses it.
            Activated += delegate { realtimeThread.EnableUpdates = true; };
            Deactivate += delegate { realtimeThread.EnableUpdates = false; };
        }

        void AddRow(ref int y, string resourceName, ConsoleLabel value)
        {
            ConsoleLabel name = new ConsoleLabel();
            name.Text = Resources.GetString(resourceName);
            name.SetBounds(20, y, 200, 22);
            value.SetBounds(230, y, 200, 22);
            Controls.Add(name);
            Controls.Add(value);
            y += 28;
        }

        protected override void Dispose(bool disposing)
        {
            // Stops status updates for this page before the base class releases its controls.
            realtimeThread.EnableUpdates = false;
            base.Dispose(disposing);
        }

        public override ConsoleToolBar ToolBar
        {
            get { return toolbar; }
        }

        /// <summary>
        /// The organizer's help file.
        /// </summary>
        public static string HelpFile
        {
            get { return Identity.Info().HelpFile + ".chm"; }
        }

        /// <summary>
        /// The shelf (1 to 21, from the top) whose LED has the index given (0 to 20); -1 for an index no shelf has.
        /// </summary>
        public static int ToLogicalIndex(int led)
        {
            // LED 0 gives shelf 1, LED 20 gives shelf 21, and LED 21 or -1 gives -1.
            return led >= 0 && led < 21 ? led + 1 : -1;
        }

        #region status

        /// <summary>
        /// Produces the status for one update: a one-entry table holding the autosampler XML under
        /// "Autosampler", or null when there is no remote object or it is offline.
        /// </summary>
        void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;
            try
            {
                if (iRemoteSM != null && iRemoteSM.IsOnLine)
                {
                    Hashtable status = new Hashtable(1);
                    status["Autosampler"] = iRemoteSM.AutosamplerStatusXml;
                    statusObject = status;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and statusObject stays null, which the display side treats as
                // offline.
                TraceLog.WriteException(e, "SampleOrganizerTopForm.realtimeThread_RealTimeThreadEvent");
            }
        }

        void realtimeThread_DisplayStatusDataEvent(object statusObject)
        {
            // Anything other than a table holding a string under "Autosampler" counts as offline.
            Hashtable status = statusObject as Hashtable;
            string xml = status == null ? null : (string)status["Autosampler"];
            if (xml == null)
            {
                // Offline shows both LEDs off and leaves the labels with their last values.
                Offline = true;
                SetSOLeds(this, null, powerLed, statusLed);
                return;
            }
            Offline = false;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            ShowStatus(doc);
        }

        /// <summary>
        /// Shows the status (the sample manager's status XML, which carries the organizer's) and takes the scan
        /// flags from it: a scan that has ended asks the interactive display to read the shelves again.
        /// </summary>
        public void ShowStatus(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            SetSOLeds(this, doc, powerLed, statusLed);
            // The function text drives both the state label and the scan flags, and is compared
            // exactly with Scanning and Configuring.
            string function = root["ElevFunctionTextID"].InnerText;
            bool wasBusy = isScanning || isConfiguring;
            isScanning = function == Scanning;
            isConfiguring = function == Configuring;
            // Only a change from busy to not busy sets the flag: Scanning followed by any other
            // text sets it once, and two idle statuses in a row do not.
            if (wasBusy && !isScanning && !isConfiguring)
                scanUpdateSchematicForm = true;
            stateText.Text = function;
            temperature.Text = root["ElevTemperatureDegC"].InnerText;
            string set = root["ElevTempSetPointDegC"].InnerText;
            // The set point is parsed with the invariant culture, and one that reads as zero shows
            // the Off text: "0.0" shows Off, while "4.0" shows "4.0".
            setPoint.Text = Convert.ToSingle(set, NumberFormatInfo.InvariantInfo) == 0 ? Resources.GetString("SO_Off") : set;
            int plate = Convert.ToInt32(root["ElevPlateNumInAS1"].InnerText, CultureInfo.InvariantCulture);
            // A plate number of 0 or less means no plate is in the sample manager and shows an
            // empty label.
            shuttlePlate.Text = plate > 0 ? plate.ToString(CultureInfo.CurrentCulture) : "";
            // Every status update therefore makes two more remote calls for the shelf and plate
            // XML.
            ShowShelves();
        }

        /// <summary>
        /// The organizer's shelves (its plate configuration's ShelfCount) and the plates on them (the plate
        /// status's rows with a plate height).
        /// </summary>
        void ShowShelves()
        {
            // Stops at the first failure, such as a missing element or a bad number, and logs it;
            // labels not yet written keep their previous text.
            try
            {
                XmlDocument config = new XmlDocument();
                config.LoadXml(iRemoteSM.PlateConfig);
                shelves.Text = config.DocumentElement["ShelfCount"].InnerText;
                XmlDocument plateStatus = new XmlDocument();
                plateStatus.LoadXml(iRemoteSM.PlateStatus);
                int count = 0;
                // Example: rows with LEDIndex 0, 5 and 25 and heights 12, 0 and 30 count 1. The
                // second row has no plate height, and the third row's index maps to no shelf.
                foreach (XmlNode row in plateStatus.SelectNodes("//Plates/PlateRow"))
                    if (ToLogicalIndex(Convert.ToInt32(row["LEDIndex"].InnerText)) > 0
                        && Convert.ToSingle(row["PlateHeight"].InnerText, NumberFormatInfo.InvariantInfo) > 0.1f)
                        count++;
                plates.Text = count.ToString(CultureInfo.CurrentCulture);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "SampleOrganizerTopForm.ShowShelves");
            }
        }

        /// <summary>
        /// The power LED: on while the form is online; the status LED: the status's LedState.
        /// </summary>
        public void SetSOLeds(ConsoleForm f, XmlDocument doc, ConsoleStatusLED power, ConsoleStatusLED status)
        {
            // A null document means there is no status, so both LEDs go dark whatever the form's
            // Offline flag says.
            if (doc == null)
            {
                power.Mode = LED.Mode.Off;
                status.Mode = LED.Mode.Off;
            }
            else
            {
                // The power LED follows the form passed in rather than this page, so a form with
                // its own LEDs can pass them here.
                power.Mode = f.Offline ? LED.Mode.Off : LED.Mode.Green;
                status.Mode = statusLEDResource.StringToMode(doc.DocumentElement["LedState"].InnerText);
            }
        }

        #endregion

        #region menu

        /// <summary>
        /// Builds three top menus on whichever form is passed and adds them to it. Those commands
        /// still act on this page's remote sample manager and scan flags.
        /// </summary>
        public override MenuControl AddMenu(Form f)
        {
            MenuControl top = Globals.CreateMenu();

            MenuCommand control = new MenuCommand(Resources.GetString("SO_Menu_Control"));
            control.MenuCommands.Add(Command("SO_Menu_StopFlow", new EventHandler(Globals.StopFlow_click)));
            control.MenuCommands.Add(Command("SO_Menu_ScanAndStoreShelfLayout", Scan_Click));
            // "-" makes a separator. Separators are built directly rather than through Command, so
            // the enable rule does not apply to them.
            control.MenuCommands.Add(new MenuCommand("-"));
            control.MenuCommands.Add(Command("SO_Menu_ResetSO", delegate { ResetSampleOrganizer(); }));
            control.MenuCommands.Add(Command("SO_Menu_ResetSM", delegate { iRemoteSM.ResetAutosampler(); }));
            top.MenuCommands.Add(control);

            MenuCommand configure = new MenuCommand(Resources.GetString("SO_Menu_Configure"));
            configure.MenuCommands.Add(Command("SO_Menu_DisableShelfCheck", DisableShelfCheck_Click));
            configure.MenuCommands.Add(Command("Menu_PlateSensor", PlateSensor_Click));
            configure.MenuCommands.Add(new MenuCommand("-"));
            configure.MenuCommands.Add(Command("SO_Menu_ViewModuleInformation", OnMenuItemClickedSOInfo));
            top.MenuCommands.Add(configure);

            MenuCommand maintain = new MenuCommand(Resources.GetString("SO_Menu_Maintain"));
            maintain.MenuCommands.Add(Command("Menu_PlateTransfer", PlateTransfer_Click));
            maintain.MenuCommands.Add(Command("SO_Menu_EnableZAxis", DisableMotors_Click));
            maintain.MenuCommands.Add(new MenuCommand("-"));
            maintain.MenuCommands.Add(Command("SO_Menu_CreateLogEntry", delegate { new AddLogEntry().ShowDialog(); }));
            maintain.MenuCommands.Add(Command("Menu_ResetNVRam", ResetNVRam_Click));
            top.MenuCommands.Add(maintain);

            f.Controls.Add(top);
            return top;
        }

        MenuCommand Command(string resourceName, EventHandler click)
        {
            MenuCommand command = new MenuCommand(Resources.GetString(resourceName));
            command.Click += click;
            // Each command is rechecked whenever its menu updates: it is disabled while offline or
            // while a scan this page started is running.
            command.Update += delegate(object sender, EventArgs e) { ((MenuCommand)sender).Enabled = !Offline && !scanThread; };
            return command;
        }

        void Scan_Click(object sender, EventArgs e)
        {
            Scan();
        }

        /// <summary>
        /// Scans the shelves and stores their layout; false while a scan this page started still runs.
        /// </summary>
        public bool Scan()
        {
            // IsBusy covers the whole wait in ScanProc, up to about 65 seconds, so clicks during
            // that time do nothing.
            if (scanBackgroundWorker.IsBusy)
                return false;
            // The flag is raised before the remote call, so the menus disable at once.
            scanThread = true;
            // The worker starts before the scan request, so it is already waiting when the status
            // first reports Scanning.
            scanBackgroundWorker.RunWorkerAsync();
            iRemoteSM.ScanSampleOrganizer(true);
            return true;
        }

        /// <summary>
        /// Waits (up to 5 s) for the scan to start, then (up to 60 s) for it to end.
        /// </summary>
        void ScanProc(object sender, DoWorkEventArgs e)
        {
            // Each pass sleeps one second, and the waits end on flags that ShowStatus sets. If the
            // scan never reports, the first loop gives up after 5 s and the second loop exits at
            // once.
            for (int i = 0; i < 5 && !isScanning && !isConfiguring; i++)
                System.Threading.Thread.Sleep(1000);
            for (int i = 0; i < 60 && (isScanning || isConfiguring); i++)
                System.Threading.Thread.Sleep(1000);
        }

        void ScanCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after ScanProc returns, whether the scan ended or the wait timed out, so the
            // menus come back and the display rereads the shelves in either case.
            scanThread = false;
            scanUpdateSchematicForm = true;
        }

        /// <summary>
        /// The organizer finds its shelves again (they are read empty until scanned).
        /// </summary>
        public void ResetSampleOrganizer()
        {
            iRemoteSM.ConfigureSampleOrganizer();
            // Reconfiguring changes the shelves, so the display is flagged to reread them straight
            // away.
            scanUpdateSchematicForm = true;
        }

        void DisableShelfCheck_Click(object sender, EventArgs e)
        {
            if (AcquityMessageBox.Show(Resources.GetString("SOTopForm_DisableShelfCheckPrompt"), Resources.GetString("S0TopForm_Caption_DisableShelfCheck"),
                MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
                iRemoteSM.SODisableShelfCheck(true);
        }

        void PlateSensor_Click(object sender, EventArgs e)
        {
            PlateSensor form = new PlateSensor();
            if (form.ShowDialog() != DialogResult.OK)
                return;
            // The prompt depends on whether the sensor is being turned on or off, and nothing is
            // sent unless the user then confirms with OK.
            string prompt = Resources.GetString(form.PlateSensorOnOff ? "SOTopForm_PlateSensorOnPrompt" : "SOTopForm_PlateSensorOffPrompt");
            if (AcquityMessageBox.Show(prompt, Resources.GetString("S0TopForm_Caption_PlateSensorOn"),
                MessageBoxButtons.OKCancel, AcquityMessageBox.MessageType.Question) == DialogResult.OK)
                iRemoteSM.SOPlateSensor(form.PlateSensorOnOff);
        }

        void PlateTransfer_Click(object sender, EventArgs e)
        {
            SOPlateTransfer form = new SOPlateTransfer();
            // The transfer cycle count goes to the organizer only after OK.
            if (form.ShowDialog() == DialogResult.OK)
                iRemoteSM.SOPlateTransfer(form.TransferCycles);
        }

        void DisableMotors_Click(object sender, EventArgs e)
        {
            if (AcquityMessageBox.Show(Resources.GetString("SOTopForm_DisableMotorsPrompt"), Resources.GetString("S0TopForm_Caption_DisableMotors"),
                MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
            {
                iRemoteSM.DisableMotors();
                // The flag is set only after the user answers Yes and the remote call returns.
                isSMMotorCurrentDisabled = true;
            }
        }

        void ResetNVRam_Click(object sender, EventArgs e)
        {
            if (AcquityMessageBox.Show(Resources.GetString("ResetNVRam_Warning"), Resources.GetString("ResetNVRam_Caption"),
                MessageBoxButtons.OKCancel, AcquityMessageBox.MessageType.Warning) == DialogResult.OK)
            {
                iRemoteSM.ResetSONVRam();
                // After the reset, the user is told to cycle power; this page does not cycle it.
                AcquityMessageBox.Show(Resources.GetString("ResetNVRam_CyclePower"), Resources.GetString("ResetNVRam_Caption"),
                    MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
            }
        }

        /// <summary>
        /// The organizer's serial number and firmware (the sample manager's configuration).
        /// </summary>
        public void OnMenuItemClickedSOInfo(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(iRemoteSM.AutosamplerConfig);
            XmlElement root = doc.DocumentElement;
            // The format string receives the serial number as argument 0 and the firmware version
            // as argument 1.
            AcquityMessageBox.Show(string.Format(Resources.GetString("SO_ModuleInformation"), root["ElevatorSerialNumber"].InnerText,
                root["ElevatorFirmwareVersion"].InnerText), Resources.GetString("SampleOrganizerModuleInformation"),
                MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
        }

        #endregion
    }
}
