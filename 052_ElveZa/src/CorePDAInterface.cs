/*
 * Builds the instrument page's menu for a lamp-equipped detector, adding a lamp toggle item and a
 * reset item under the inherited main menu. Opening the main menu reads the page control's lamp
 * state to relabel the toggle. Selecting the toggle sends the opposite state to the web service
 * proxy, so both the label and the command follow the state the page last reported. The
 * constructor wires every handler, so it must finish before any click is handled.
 */
namespace ElveZa
{
    using System.Windows.Forms;
    using ElveZa.CompactUtilities;

    public class CorePDAInterface : InstrumentPageInterface
    {
        #region Private Members
        private BaseMenuItem mi_ToggleLamp;
        private BaseMenuItem mi_ResetInstrument;
        #endregion

        #region Public Members
        /// <summary>
        /// The object used to perform ICS web service queue.
        /// </summary>
        public static CorePDAService InstrumentControl;
        #endregion Public Members

        #region Constructor
        public CorePDAInterface()
            : this("192.168.0.1")
        { }
        #endregion

        /// <summary>
        /// Field initializers run before the base constructor, so these labels load first; the
        /// click handler reloads either one if it is still null or empty.
        /// </summary>
        string resTurnLampOff = Resources.GetString("TurnLampOff");
        string resTurnLampOn = Resources.GetString("TurnLampOn");
        public CorePDAInterface(string ipaddress)
            : base(ipaddress)
        {
            StatusPriority = 4;

            // The field is static, so every construction overwrites it, and it holds the proxy of
            // the most recently constructed page.
            InstrumentControl = (CorePDAService)GenericInstrumentControl;
            this.ServiceIPAddress = ipaddress;
            this.MainMenuItem.Click += new BaseMenuItem.ClickEventHandler(MainMenuItem_Click);

            mi_ToggleLamp = new BaseMenuItem();
            mi_ToggleLamp.Enabled = true;
            // This is a placeholder label; MainMenuItem_Click replaces it each time the main menu
            // is clicked.
            mi_ToggleLamp.Text = Resources.GetString("MenuItem_LampOn");
            mi_ToggleLamp.Select += new BaseMenuItem.SelectEventHandler(mi_ToggleLamp_Select);
            MainMenuItem.MenuItems.Add(mi_ToggleLamp);

            mi_ResetInstrument = new BaseMenuItem();
            // Unlike the lamp item, the reset item is marked usable offline.
            mi_ResetInstrument.OfflineEnabled = true;
            mi_ResetInstrument.Text = StandardResources.GetString("MenuItem_ResetInstrument");
            mi_ResetInstrument.Select += new BaseMenuItem.SelectEventHandler(mi_ResetInstrument_Click);
            MainMenuItem.MenuItems.Add(mi_ResetInstrument);
        }

        private void MainMenuItem_Click(object sender, System.EventArgs e)
        {
            // Example: if the page reports the lamp on, the item shows the TurnLampOff label, and
            // selecting it then sends false.
            if (((ILamp)PageControlInstance).LampOn)
            {
                if (string.IsNullOrEmpty(resTurnLampOff))
                {
                    resTurnLampOff = Resources.GetString("TurnLampOff");
                }
                mi_ToggleLamp.Text = resTurnLampOff;
            }
            else
            {
                if (string.IsNullOrEmpty(resTurnLampOn))
                {
                    resTurnLampOn = Resources.GetString("TurnLampOn");
                }
                mi_ToggleLamp.Text = resTurnLampOn;
            }
        }

        /// <summary>
        /// Sends the negation of the page's current lamp state for the page's system; the label is
        /// refreshed only on the next main menu click.
        /// </summary>
        private void mi_ToggleLamp_Select(object sender, System.EventArgs e)
        {
            ((CorePDAService)GenericInstrumentControl).LampOn(UpdatingPageControl.SystemName, !((ILamp)PageControlInstance).LampOn);
        }

        private void mi_Edit_Click(object sender, System.EventArgs e)
        {
            PageControlInstance.Editing = true;
            PageControlInstance.Focused = true;
        }

        /// <summary>
        /// Uses the same system name as the lamp command; the reset call is one-way, so no result
        /// or confirmation comes back here.
        /// </summary>
        private void mi_ResetInstrument_Click(object sender, System.EventArgs e)
        {
            ((CorePDAService)GenericInstrumentControl).ResetInstrument(UpdatingPageControl.SystemName);
        }
    }
}
