using System;

using ElveZa.CompactUtilities;

namespace ElveZa
{
    /// <summary>
    /// Class representing a touchscreen interface for the TUV.
    /// </summary>
    public class CoreTUVInterface : InstrumentPageInterface
    {
        #region Variable & Properties definition
        /// <summary>
        /// Touchscreen menu item for editing the parameters
        /// </summary>
        private BaseMenuItem mi_Edit;
        /// <summary>
        /// Touchscreen menu item for resetting the instrument
        /// </summary>
        private BaseMenuItem mi_ResetInstrument;
        /// <summary>
        /// Instance of touchscreen menu item for controlling the lamp
        /// </summary>
        private BaseMenuItem mi_ToggleLamp;
        /// <summary>
        /// Touchscreen menu item for executing an auto-zero
        /// </summary>
        private BaseMenuItem mi_AutoZero;
        /// <summary>
        /// Web service used to control the instrument
        /// </summary>
        public static CoreTUVService InstrumentControl;
        #endregion
        /// <summary>
        /// Class constructor.
        /// </summary>
        public CoreTUVInterface() : this("192.168.0.1")
        {
        }
        /// <summary>
        /// Initialize the strings that will be shown for the lamp on and lamp off menu item
        /// </summary>
        private string resTurnLampOn = Resources.GetString("MenuItem_LampOn");
        /// <summary>
        /// Both lamp captions are read once, when the instance is built; the toggle item only swaps
        /// between these two cached strings.
        /// </summary>
        private string resTurnLampOff = Resources.GetString("MenuItem_LampOff");
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="ipaddress">The ip address of the supplier.</param>
        public CoreTUVInterface(string ipaddress) : base(ipaddress)
        {
            StatusPriority = 5;

            // GenericInstrumentControl is cast to CoreTUVService, so the base class must have
            // created a service of that type or this line throws.
            InstrumentControl = (CoreTUVService)GenericInstrumentControl;
            // The lamp caption is refreshed on each opening of the main menu, not when the lamp
            // state changes.
            MainMenuItem.Click +=new BaseMenuItem.ClickEventHandler(MainMenuItem_Click);

            // Create the parameter entry menu item.
            mi_Edit = new BaseMenuItem();
            mi_Edit.Text = StandardResources.GetString("MenuItem_ParamEntry");
            mi_Edit.ReferenceText = "Edit";
            mi_Edit.IsBaseMenu = true;
            mi_Edit.Select +=new BaseMenuItem.SelectEventHandler(mi_Edit_Click);
            // Leaving parameter entry goes through an acknowledge panel.
            mi_Edit.MenuDisplay = new AcknowledgeMenuPanel("", StandardResources.GetString("AckMenu_LeaveParam"));
            mi_Edit.MainControl = PageControlInstance;
            mi_Edit.Editing = true;
            mi_Edit.SetupMenuDisplay();
            MainMenuItem.MenuItems.Add(mi_Edit);

            //Create an autozero menu item
            mi_AutoZero = new BaseMenuItem();
            mi_AutoZero.Text = Resources.GetString("MenuItem_Autozero");
            mi_AutoZero.Select +=new BaseMenuItem.SelectEventHandler(mi_AutoZero_Select);
            MainMenuItem.MenuItems.Add(mi_AutoZero);

            // Create a Menu item to control the Lamp
            mi_ToggleLamp = new BaseMenuItem();
            // Starts as the "on" caption until the main menu is first opened and
            // MainMenuItem_Click sets the real state.
            mi_ToggleLamp.Text = resTurnLampOn;
            mi_ToggleLamp.Select += new BaseMenuItem.SelectEventHandler(mi_ToggleLamp_Select);
            MainMenuItem.MenuItems.Add(mi_ToggleLamp);

            //Create an instrument reset menu item
            mi_ResetInstrument = new BaseMenuItem();
            // Reset is the only item here marked OfflineEnabled, so it stays usable while the
            // instrument is offline.
            mi_ResetInstrument.OfflineEnabled = true;
            mi_ResetInstrument.Text = StandardResources.GetString("MenuItem_ResetInstrument");
            mi_ResetInstrument.Select += new BaseMenuItem.SelectEventHandler(mi_ResetInstrument_Click);
            MainMenuItem.MenuItems.Add(mi_ResetInstrument);
        }

        private void MainMenuItem_Click(object sender, EventArgs e)
        {
            // The cast requires the page control to implement ILamp, otherwise opening the menu
            // throws.
            if (((ILamp)PageControlInstance).LampOn)
                mi_ToggleLamp.Text = resTurnLampOff;
            else
                mi_ToggleLamp.Text = resTurnLampOn;
        }

        /// <summary>
        /// Handler for when the instrument is commanded to turn the lamp on and off from the screen
        /// </summary>
        private void mi_ToggleLamp_Select(object sender, EventArgs e)
        {
            // Requests the opposite of the lamp state the page currently shows; if that display is
            // stale, the command repeats the current state.
            ((CoreTUVService)GenericInstrumentControl).LampOn(UpdatingPageControl.SystemName, !((ILamp)PageControlInstance).LampOn);
        }

        /// <summary>
        /// Executes an auto-zero when the menu itme is selected
        /// </summary>
        private void mi_AutoZero_Select(object sender, EventArgs e)
        {
            ((CoreTUVService)GenericInstrumentControl).AutoZero (UpdatingPageControl.SystemName);
        }

        /// <summary>
        /// Method called when the Edit menu item is selected.
        /// </summary>
        private void mi_Edit_Click(object sender, System.EventArgs e)
        {
            PageControlInstance.Editing = true;

            // Clears the item's selection so the edit item is not left highlighted once the page
            // control takes focus.
            mi_Edit.Selection = -1;
            PageControlInstance.Focused = true;
        }

        /// <summary>
        /// Handle the instrument reset menu item.
        /// </summary>
        private void mi_ResetInstrument_Click(object sender, System.EventArgs e)
        {
            ((CoreTUVService)GenericInstrumentControl).ResetInstrument(UpdatingPageControl.SystemName);
        }
    }
}
