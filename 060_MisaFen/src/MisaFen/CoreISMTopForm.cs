/*
 * Shows one pump's full status in a borderless console window and builds the menu and toolbar that
 * the pump's windows use. The constructor creates the menu first, because its height places the
 * LEDs and the five status lines. It then wires a RealtimeThread: its fetch handler reads the
 * pump's status XML and its display handler parses that XML into the LEDs and labels. Polling runs
 * only while the window is active. The menu commands act on the pump passed to AddMenu, while
 * their enabled state follows this form's own pump field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using ElveZa;
using ElveZa.Remote;

namespace MisaFen
{
    /// <summary>
    /// The ISM pump's main console window: its flow, pressure, composition, state and pumped volume, and the menu the
    /// pump's windows share (AddMenu): flow, primes, reset, the no-flow shutdown configuration, the manual plunger
    /// control, the leak test, the plunger wash, the pumped-volume reset and the NV RAM reset.
    /// </summary>
    public class CoreISMTopForm : ConsoleForm
    {
        /// <summary>Minutes the seal wash is primed for when the user asks for a seal-wash prime.</summary>
        internal const float SealWashPrimeMinutes = 5.0f;

        public ConsoleToolBar toolbar;
        private MenuControl topMenu;
        private IRemoteISM iRemoteISM;
        private RealtimeThread realtimeThread;
        /// <summary>
        /// Only turns LedState text into LED modes, in _SetLeds.
        /// </summary>
        private ConsoleStatusLED statusLEDResource = new ConsoleStatusLED();
        private ConsoleStatusLED powerLed, statusLed;
        private Label stateText, flowText, pressureText, compositionText, volumeText;

        /// <summary>
        /// Leaves the pump, menu, labels and polling thread unset; only the other constructor
        /// builds the window.
        /// </summary>
        public CoreISMTopForm()
        {
        }

        public CoreISMTopForm(IRemoteISM iRemote)
        {
            iRemoteISM = iRemote;
            Text = Resources.GetString("BRADERELName");
            FormBorderStyle = FormBorderStyle.None;
            Size = new Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);
            BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Background1);

            // Must come before the LEDs and labels, whose positions are offset by topMenu.Height.
            topMenu = AddMenu(this, iRemote);
            toolbar = AddToolbar(this);
            ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Control1);
            ConsoleStyles.ChangeFont(topMenu, FontStyleType.Small);

            powerLed = new ConsoleStatusLED();
            statusLed = new ConsoleStatusLED();
            powerLed.Location = new Point(16, topMenu.Height + 12);
            statusLed.Location = new Point(48, topMenu.Height + 12);
            Controls.Add(powerLed);
            Controls.Add(statusLed);

            // Status lines start 48 pixels below the menu, and AddLine moves down 28 pixels per
            // line. With a 24-pixel menu the lines sit at 72, 100, 128, 156 and 184.
            int top = topMenu.Height + 48;
            stateText = AddLine(ref top);
            flowText = AddLine(ref top);
            pressureText = AddLine(ref top);
            compositionText = AddLine(ref top);
            volumeText = AddLine(ref top);

            realtimeThread = new RealtimeThread(this);
            realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            // Polling follows focus: it starts when the window is activated and stops when it is
            // deactivated, so an inactive window's labels keep their last values.
            Activated += delegate { realtimeThread.EnableUpdates = true; };
            Deactivate += delegate { realtimeThread.EnableUpdates = false; };
        }

        private Label AddLine(ref int top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(16, top);
            ConsoleStyles.ChangeFont(label, FontStyleType.LabelDisplay5);
            Controls.Add(label);
            // Advances the caller's position so that the next line goes below this one.
            top += 28;
            return label;
        }

        /// <summary>
        /// Adds the toolbar of the pump's windows: stop flow, set flow, return home.
        /// </summary>
        public ConsoleToolBar AddToolbar(Form f)
        {
            // The toolbar is sized from this form, not from f, and is then stretched to this
            // form's height.
            ConsoleToolBar tb = new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[]
            {
                ConsoleToolBar.ToolButton.StopFlow,
                ConsoleToolBar.ToolButton.Separator,
                ConsoleToolBar.ToolButton.ReturnHome
            });
            tb.Size = new Size(tb.Width, this.Height);
            f.Controls.Add(tb);
            // The toolbar buttons call shared static handlers and get no pump reference here.
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(BRADERELGlobals.StopFlow_Click));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            return tb;
        }

        /// <summary>
        /// Adds the menu of the pump's windows to the form f; its commands act on iRemote.
        /// </summary>
        public MenuControl AddMenu(Form f, IRemoteISM iRemote)
        {
            MenuControl m = Globals.CreateMenu();
            m.BackColor = f.BackColor;

            MenuCommand setFlow = new MenuCommand(Resources.GetString("TopForm_MenuSetFlow"), new EventHandler(BRADERELGlobals.SetFlow_Click));
            MenuCommand stopFlow = new MenuCommand(Resources.GetString("TopForm_MenuStopFlow"), new EventHandler(BRADERELGlobals.StopFlow_Click));
            // These delegates capture the iRemote argument, so the commands act on that pump even
            // when the menu sits on another form.
            MenuCommand wetPrime = new MenuCommand(Resources.GetString("TopForm_MenuWetPrime"), delegate { WetPrimeRequested(iRemote, this); });
            MenuCommand sealWashPrime = new MenuCommand(Resources.GetString("TopForm_MenuPrimeSealWash"), delegate { SealWashPrimeRequested(iRemote); });
            MenuCommand reset = new MenuCommand(Resources.GetString("TopForm_MenuReset"), delegate { iRemote.ResetPump(); });
            MenuCommand control = new MenuCommand(Resources.GetString("TopForm_MenuControl"));
            control.MenuCommands.AddRange(new MenuCommand[] { setFlow, stopFlow, new MenuCommand("-"), wetPrime, sealWashPrime, new MenuCommand("-"), reset });
            // The Update handlers decide enablement from this form's iRemoteISM field, not from
            // iRemote, so this form's pump is the one whose availability greys the commands out.
            setFlow.Update += new EventHandler(MenuItemAvailable);
            stopFlow.Update += new EventHandler(controlStopFlow_Update);
            wetPrime.Update += new EventHandler(MenuItemAvailable);
            sealWashPrime.Update += new EventHandler(MenuItemAvailable);
            // A second Update handler ticks the command while the seal wash primes. In that state
            // SealWashPrimeRequested stops the prime instead of starting one.
            sealWashPrime.Update += delegate(object sender, EventArgs e) { ((MenuCommand)sender).Checked = iRemote.IsSealWashPumpPriming; };
            reset.Update += new EventHandler(MenuItemAvailable);
            m.MenuCommands.Add(control);

            MenuCommand noFlowShutdown = new MenuCommand(Resources.GetString("TopForm_MenuNoFlowShutdown"), delegate
            {
                // Modal on f; the using block disposes the dialog once it closes.
                using (CoreISMNoFlowShutdownConfigForm form = new CoreISMNoFlowShutdownConfigForm(iRemote))
                    form.ShowDialog(f);
            });
            noFlowShutdown.Update += new EventHandler(MenuItemAvailable);
            MenuCommand configure = new MenuCommand(Resources.GetString("TopForm_MenuConfigure"));
            configure.MenuCommands.Add(noFlowShutdown);
            m.MenuCommands.Add(configure);

            MenuCommand heads = new MenuCommand(Resources.GetString("TopForm_MenuHeads"), delegate
            {
                using (CoreISMManualPlungerCtrl form = new CoreISMManualPlungerCtrl(iRemote))
                    form.ShowDialog(f);
            });
            MenuCommand leakTest = new MenuCommand(Resources.GetString("TopForm_MenuLeakTest"), delegate
            {
                using (CoreISMLeakTest form = new CoreISMLeakTest(iRemote))
                    form.ShowDialog(f);
            });
            MenuCommand washPlungers = new MenuCommand(Resources.GetString("TopForm_MenuWashPlungers"), delegate { iRemote.RunWashPlungersDiagnostic(); });
            MenuCommand resetVolume = new MenuCommand(Resources.GetString("TopForm_ResetPumpedVolume"), delegate
            {
                // Only a Yes answer zeroes the pumped-volume counter; No leaves it as it is.
                if (AcquityMessageBox.Show(Resources.GetString("TopForm_ResetVolumeMessage"), Resources.GetString("TopForm_ResetVolumeCaption"),
                    MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
                    iRemote.SetLitersPumped(0);
            });
            MenuCommand maintain = new MenuCommand(Resources.GetString("TopForm_MenuMaintain"));
            maintain.MenuCommands.AddRange(new MenuCommand[] { heads, leakTest, washPlungers, new MenuCommand("-"), resetVolume });
            heads.Update += new EventHandler(MenuItemAvailable);
            leakTest.Update += new EventHandler(MenuItemAvailable);
            washPlungers.Update += new EventHandler(MenuItemAvailable);
            resetVolume.Update += new EventHandler(MenuItemAvailable);
            m.MenuCommands.Add(maintain);

            MenuCommand resetNVRam = new MenuCommand(Resources.GetString("Menu_ResetNVRam"), delegate
            {
                if (AcquityMessageBox.Show(Resources.GetString("ResetNVRam_Warning"), Resources.GetString("ResetNVRam_Caption"),
                    MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning) == DialogResult.Yes)
                {
                    // The reset runs only after Yes to the warning. The power-cycle message is
                    // shown after ResetNVRam returns.
                    iRemote.ResetNVRam();
                    AcquityMessageBox.Show(Resources.GetString("ResetNVRam_CyclePower"), Resources.GetString("ResetNVRam_Caption"),
                        MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                }
            });
            resetNVRam.Update += new EventHandler(MenuItemAvailable);
            MenuCommand troubleshoot = new MenuCommand(Resources.GetString("TopForm_MenuTroubleshoot"));
            troubleshoot.MenuCommands.Add(resetNVRam);
            // The service items are appended after the NV RAM reset, in the same submenu.
            Globals.AddServiceMenuItems(troubleshoot);
            m.MenuCommands.Add(troubleshoot);

            // Help goes last, and the menu is added to f only after all its submenus are filled.
            Globals.AddHelpMenu(m);
            f.Controls.Add(m);
            return m;
        }

        /// <summary>
        /// A command is enabled while the pump is available (online, not held by another client, not initializing).
        /// </summary>
        private void MenuItemAvailable(object sender, EventArgs e)
        {
            ((MenuCommand)sender).Enabled = Globals.Simulation || (iRemoteISM != null && iRemoteISM.IsAvailable);
        }

        /// <summary>
        /// Stop flow is enabled while the pump is online and not held by another client.
        /// </summary>
        public void controlStopFlow_Update(object sender, EventArgs e)
        {
            // Senders that are not menu commands are ignored instead of throwing. In simulation
            // the command is enabled whatever the pump reports.
            MenuCommand command = sender as MenuCommand;
            if (command != null)
                command.Enabled = Globals.Simulation || (iRemoteISM != null && iRemoteISM.IsOnLine && !iRemoteISM.IsExclusive);
        }

        /// <summary>
        /// Shows the wet prime form and primes the lines chosen there, each for the minutes chosen there. A pump that
        /// primes already gets the message that it does.
        /// </summary>
        public static void WetPrimeRequested(IRemoteISM iRemote, CoreISMTopForm topForm)
        {
            // With no pump the request does nothing and shows no message.
            if (iRemote == null)
                return;
            // This is checked before the dialog opens, so a pump that is already priming never
            // shows the form.
            if (iRemote.IsPumpPriming)
            {
                AcquityMessageBox.Show(Resources.GetString("PumpAlreadyPrimingMessage"), Resources.GetString("WetPrimeForm_Caption"),
                    MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                return;
            }
            using (CoreISMWetPrimeForm form = new CoreISMWetPrimeForm(iRemote))
            {
                // Cancelling leaves the pump alone. OK primes with the form's minutes and line
                // flags, passing false as the third argument where the seal-wash prime passes
                // true.
                if (form.ShowDialog(topForm) == DialogResult.OK)
                    iRemote.PrimePump(form.MinutesPerPrime, form.PrimeA, false);
            }
        }

        /// <summary>
        /// Primes the seal wash (SealWashPrimeMinutes) once the user confirms; while it primes, the request stops it.
        /// </summary>
        public static void SealWashPrimeRequested(IRemoteISM iRemote)
        {
            if (iRemote == null)
                return;
            // The request works as a toggle: a running seal-wash prime is stopped at once, with no
            // confirmation.
            if (iRemote.IsSealWashPumpPriming)
            {
                iRemote.SetSealWash(false);
                return;
            }
            // The format item receives 5, formatted with the current culture.
            string message = String.Format(Resources.GetString("ISMControlPanel_StartSealWashPrimeMessage"), SealWashPrimeMinutes);
            // Only OK starts the prime, with SealWashPrimeMinutes, six false line flags and true
            // as the third argument.
            if (AcquityMessageBox.Show(message, Resources.GetString("ISMControlPanel_PrimeSealWashCaption"),
                MessageBoxButtons.OKCancel, AcquityMessageBox.MessageType.Question) == DialogResult.OK)
                iRemote.PrimePump(SealWashPrimeMinutes, new bool[6], true);
        }

        /// <summary>
        /// The pump has no sparge valve: there is nothing to send.
        /// </summary>
        public static void ControlSprageRequested(IRemoteISM iRemote)
        {
        }

        /// <summary>
        /// Lights the power LED while the form is online and sets the status LED from the status's LedState; with no
        /// status (stand-alone) both are off.
        /// </summary>
        public void _SetLeds(ConsoleForm f, XmlDocument doc, ConsoleStatusLED power, ConsoleStatusLED status)
        {
            // A null doc stands for a missing or empty status, and both LEDs go off.
            if (doc == null)
            {
                power.Mode = LED.Mode.Off;
                status.Mode = LED.Mode.Off;
                return;
            }
            // The power LED follows the form's Offline flag, not anything in the status XML.
            power.Mode = f.Offline ? LED.Mode.Off : LED.Mode.Green;
            // A status without a LedState element throws here, and the display handler's catch
            // logs it.
            status.Mode = statusLEDResource.StringToMode(doc.DocumentElement["LedState"].InnerText);
        }

        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            // Yields null when there is no pump, which the display handler treats as no status.
            statusObject = iRemoteISM == null ? null : iRemoteISM.PumpStatusXml;
        }

        private void realtimeThread_DisplayStatusDataEvent(object statusObject)
        {
            string xml = statusObject as string;
            try
            {
                // This runs before the empty-status check, so the offline state is updated even on
                // a poll that returned nothing.
                SetOffline("ISM", iRemoteISM == null || !iRemoteISM.IsOnLine);
                if (string.IsNullOrEmpty(xml))
                {
                    // Only the LEDs are cleared; the five text lines keep their last values.
                    _SetLeds(this, null, powerLed, statusLed);
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement;
                // The LEDs update before the labels. A status missing CompositionC, for example,
                // still sets the LEDs, state, flow and pressure; the lookup then throws and leaves
                // composition and volume as they were.
                _SetLeds(this, doc, powerLed, statusLed);
                stateText.Text = root["State"].InnerText + Resources.GetString("StateDelimiter") + root["Function"].InnerText;
                flowText.Text = Resources.GetString("Category_Flow") + ": " + root["Flow"].InnerText + " " + Resources.GetString("Units_MlMin");
                pressureText.Text = Resources.GetString("Category_Pressure") + ": " + Globals.LocalizePressure(root["Pressure"].InnerText);
                // For example, CompositionA "60.0" and CompositionB "40.0", with C and D at "0.0",
                // give the A prefix and 60.0%, two spaces, the B prefix and 40.0%, and the same
                // pattern for C and D.
                compositionText.Text = String.Format("{0} {1}%  {2} {3}%  {4} {5}%  {6} {7}%",
                    Resources.GetString("SolventAPrefix"), root["CompositionA"].InnerText, Resources.GetString("SolventBPrefix"), root["CompositionB"].InnerText,
                    Resources.GetString("SolventCPrefix"), root["CompositionC"].InnerText, Resources.GetString("SolventDPrefix"), root["CompositionD"].InnerText);
                volumeText.Text = Resources.GetString("TopForm_PumpedVolume") + ": " + root["LitersPumped"].InnerText + " " + Resources.GetString("Units_Liters");
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "CoreISMTopForm");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && realtimeThread != null)
            {
                // Stops polling before the form's controls are released; because the reference is
                // dropped, a second Dispose skips this block.
                realtimeThread.EnableUpdates = false;
                realtimeThread = null;
            }
            base.Dispose(disposing);
        }
    }
}
