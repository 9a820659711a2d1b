using System;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Collections;

using Crownwood.DotNetMagic.Menus;


/// <summary>
/// The ControlPanelPopupMenu is intended to be used by ControlPanel controls (through
/// CCP) or other stand alone controls that have their own color scheme.  It is much 
/// cheaper in terms of performance to use a stand alone ControlPanelPopupMenu every
/// time one is required as opposed to instantiating a .net Menu in a service or main
/// interface and using it over and over again for different color-schemed controls.  
/// This is due to the magic behind the Menu class.
/// </summary>
public class ControlPanelPopupMenu : PopupMenu
{				

    private System.Windows.Forms.Timer	timer;
	private MenuCommand selectedItem = null;
	private int			countDeselected = 0;

	public ControlPanelPopupMenu()
    {
		timer = new System.Windows.Forms.Timer();
		// Each tick is 500 ms; once no item is selected, the fifth tick dismisses the menu, about
		// 2.5 s after the pointer leaves an item.
		timer.Interval = 500;
		timer.Tick += new EventHandler(timer_Tick);

		
		Selected	+= new CommandHandler(ControlPanelPopupMenu_Selected);
		Deselected	+= new CommandHandler(ControlPanelPopupMenu_Deselected);

		TrackingPopup	+= new EventHandler(ControlPanelPopupMenu_TrackingPopup);

	}

	private void timer_Tick(object sender, EventArgs e)
	{
		// The timer only starts once an item is first selected, so a menu never hovered is never
		// dismissed by the timer.
		if (selectedItem == null)
			if(++countDeselected>4)
			{
				timer.Stop();
				Dismiss();
			}
	}

	private void ControlPanelPopupMenu_TrackingPopup(object sender, EventArgs e)
	{
		selectedItem = null;
		// Resetting on each new popup keeps a count left over from an earlier menu from closing
		// this one early.
		countDeselected = 0;
	}

	private void ControlPanelPopupMenu_Deselected(MenuCommand item)
	{
		selectedItem = null;
	}

	private void ControlPanelPopupMenu_Selected(MenuCommand item)
	{
		timer.Start();
		selectedItem = item;
		// Each selection restarts the idle count, so the menu stays open while the pointer moves
		// between items.
		countDeselected = 0;
	}
}
