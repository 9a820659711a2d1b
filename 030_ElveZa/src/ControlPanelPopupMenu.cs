using System;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;
using ElveZa;



/// <summary>
/// This class represents a windows Control Panel type Pop up.  When this
/// popup is opened a timer will fire and remove it after specified amount
/// of time.
/// </summary>
public class ControlPanelPopupMenu : PopupMenu
{
    /// <summary>
    /// Timer that will determine whether or not the control panel popup should
    /// be dismissed.
    /// </summary>
    System.Windows.Forms.Timer timer;

    /// <summary>
    /// Currently Selected Item.
    /// </summary>
    MenuCommand selectedItem = null;

    /// <summary>
    /// Holds the number of times the timer has counted down without
    /// a selected item being selected.
    /// </summary>
    int countDeselected = 0;

    /// <summary>
    /// Sets up the inital settings of the Control Panel Popup
    /// </summary>
    public ControlPanelPopupMenu()
    {
        // The 500 ms interval with the count limit in timer_Tick closes the menu after about 2.5
        // seconds (5 ticks × 500 ms) with no item selected.
        timer = new System.Windows.Forms.Timer();
        timer.Interval = 500;
        timer.Tick += new EventHandler(timer_Tick);

        Selected += new CommandHandler(ControlPanelPopupMenu_Selected);
        Deselected += new CommandHandler(ControlPanelPopupMenu_Deselected);
        TrackingPopup += new EventHandler(ControlPanelPopupMenu_TrackingPopup);
    }

    /// <summary>
    /// Event fired for every time out tick.
    /// </summary>
    /// <param name="sender">Sending Object (timer).</param>
    /// <param name="e">Event Args.</param>
    void timer_Tick(object sender, EventArgs e)
    {
        // The count only advances while nothing is selected. It closes the menu on the fifth idle
        // tick in a row, because any new selection resets it to zero.
        if((selectedItem == null) && (++countDeselected > 4))
            Dismiss();
    }

    /// <summary>
    /// Event fired when the pop up is opened. Resets timer items.
    /// </summary>
    /// <param name="sender">Sending Object (Pop up).</param>
    /// <param name="e">Event Args.</param>
    void ControlPanelPopupMenu_TrackingPopup(object sender, EventArgs e)
    {
        // Cleared on every opening so that idle ticks from an earlier showing do not shorten this
        // one.
        selectedItem = null;
        countDeselected = 0;
    }

    /// <summary>
    /// Event fired when a menu item is deselected.
    /// </summary>
    /// <param name="item">Menu Command object.</param>
    private void ControlPanelPopupMenu_Deselected(MenuCommand item)
    {
        selectedItem = null;
    }

    /// <summary>
    /// Event fired when a command is selected.
    /// </summary>
    /// <param name="item">Menu command object.</param>
    private void ControlPanelPopupMenu_Selected(MenuCommand item)
    {

        // The timer is started only here, so idle dismissal begins after the first item has been
        // selected.
        if(false == timer.Enabled)
            timer.Start();

        selectedItem = item;                // Set selection to newly selected item.
        countDeselected = 0;                // Reset the deselected count.
    }
}
