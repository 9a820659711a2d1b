/*
 * Shows one pump's live state in a small panel and offers a stop-flow button. Construct lays out
 * the labels, LED and button, then wires a RealtimeThread to two handlers: one fetches the pump's
 * status XML and the other parses it into the labels. Polling starts only after ConnectToServer
 * hands in a pump, so until then the panel shows the not-connected text. Dispose turns updates
 * off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using ElveZa.Remote;

namespace MisaFen
{
    /// <summary>
    /// The ISM pump's control panel in the console's system view (and in the COM container): its state, flow and
    /// pressure, status LED and a stop-flow button, polled from the pump's status.
    /// </summary>
    public class CoreISMControlPanel : UserControl
    {
        /// <summary>
        /// Configuration id used to look the pump up; the protected constructor leaves it null.
        /// </summary>
        private string configID;
        private string theConsoleArgs = string.Empty;
        /// <summary>
        /// Pump being polled; null until a connect succeeds. Each poll and each stop-flow click
        /// reads it again.
        /// </summary>
        private IRemoteISM iRemoteISM;
        private RealtimeThread realtimeThread;
        private bool roundedCorners;
        /// <summary>
        /// Only converts LedState strings to LED modes; it is never added to the panel.
        /// </summary>
        private ConsoleStatusLED statusLEDResource = new ConsoleStatusLED();
        private ConsoleStatusLED statusLed;
        private Label caption, stateText, flowText, pressureText;
        private Button stopFlowButton;
        private ToolTip toolTip = new ToolTip();

        protected CoreISMControlPanel()
        {
            Construct();
        }

        /// <param name="id">The pump's configuration id.</param>
        public CoreISMControlPanel(string id)
        {
            configID = id;
            Construct();
        }

        private void Construct()
        {
            // Must run before the Resources.GetString calls below, which read the caption, button,
            // tooltip and state texts.
            Resources.Initialize(GetType().Assembly);
            Size = new Size(228, 96);
            BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Background1);
            caption = AddLabel(6, 4, FontStyleType.LabelDisplay5);
            caption.Text = Resources.GetString("BRADERELName");
            statusLed = new ConsoleStatusLED();
            statusLed.Location = new Point(196, 4);
            Controls.Add(statusLed);
            stateText = AddLabel(6, 26, FontStyleType.LabelFontNoUL);
            flowText = AddLabel(6, 46, FontStyleType.LabelFontNoUL);
            pressureText = AddLabel(6, 66, FontStyleType.LabelFontNoUL);
            stopFlowButton = new Button();
            stopFlowButton.Text = Resources.GetString("TopForm_MenuStopFlow");
            stopFlowButton.Location = new Point(150, 60);
            stopFlowButton.Size = new Size(72, 26);
            // The delegate reads iRemoteISM when the button is clicked, not when it is wired, so a
            // later reconnect redirects the button to the new pump.
            stopFlowButton.Click += delegate { BRADERELGlobals.StopFlow(iRemoteISM); };
            toolTip.SetToolTip(stopFlowButton, Resources.GetString("ISMControlPanel_StopFlowButtonTooltip"));
            Controls.Add(stopFlowButton);
            stateText.Text = Resources.GetString("ISMControlPanel_NotConnected");

            // The handlers are attached here, but polling stays off until ConnectToServer sets
            // EnableUpdates.
            realtimeThread = new RealtimeThread(this);
            realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
        }

        private Label AddLabel(int x, int y, FontStyleType font)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            ConsoleStyles.ChangeFont(label, font);
            Controls.Add(label);
            return label;
        }

        /// <summary>Whether the panel's corners are drawn rounded.</summary>
        public bool RoundedCorners
        {
            get { return roundedCorners; }
            set { roundedCorners = value; }
        }

        /// <summary>
        /// Finds the pump of this configuration id in the system the console arguments name and starts polling it.
        /// </summary>
        public bool ConnectToServer(string consoleArgs)
        {
            theConsoleArgs = consoleArgs;
            IRemoteISM remote = null;
            try
            {
                // A failed lookup is only logged; remote stays null, and the overload below then
                // returns false and leaves polling off.
                remote = Globals.GetRemoteInstrument<CachedRemoteISMAdapter>(consoleArgs, configID) as IRemoteISM;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
            return ConnectToServer(remote, consoleArgs);
        }

        /// <summary>
        /// Polls the given pump.
        /// </summary>
        public bool ConnectToServer(IRemoteISM remote, string consoleArgs)
        {
            theConsoleArgs = consoleArgs;
            iRemoteISM = remote;
            // Passing null also stops polling of a pump that was connected before.
            realtimeThread.EnableUpdates = iRemoteISM != null;
            return iRemoteISM != null;
        }

        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            // Preset so that the out value is null when there is no pump or the status read
            // throws; the display handler shows a null status as not connected.
            statusObject = null;
            try
            {
                if (iRemoteISM != null)
                    statusObject = iRemoteISM.PumpStatusXml;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        private void realtimeThread_DisplayStatusDataEvent(object statusObject)
        {
            string xml = statusObject as string;
            // Only the state text and the LED are reset here; flow, pressure and the button's
            // enabled state keep their last values.
            if (string.IsNullOrEmpty(xml))
            {
                stateText.Text = Resources.GetString("ISMControlPanel_NotConnected");
                statusLed.Mode = LED.Mode.Off;
                return;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement;
                // Each root["..."] lookup returns null for a missing element, so the first missing
                // one throws into the catch and every label after it keeps its old text. For
                // example, with no Pressure element the state and flow update while pressure, LED
                // and button do not.
                stateText.Text = root["State"].InnerText + Resources.GetString("StateDelimiter") + root["Function"].InnerText;
                flowText.Text = root["Flow"].InnerText + " " + Resources.GetString("Units_MlMin");
                pressureText.Text = Globals.LocalizePressure(root["Pressure"].InnerText);
                statusLed.Mode = statusLEDResource.StringToMode(root["LedState"].InnerText);
                // Stop flow is allowed only while the pump is online and not exclusive.
                stopFlowButton.Enabled = iRemoteISM.IsOnLine && !iRemoteISM.IsExclusive;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "CoreISMControlPanel");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && realtimeThread != null)
            {
                // Stops polling before the panel's controls go away; because the reference is
                // dropped, a second Dispose skips this block.
                realtimeThread.EnableUpdates = false;
                realtimeThread = null;
            }
            base.Dispose(disposing);
        }
    }
}
