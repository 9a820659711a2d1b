/*
 * Defines a plate-setup contract: a settable list of available plates, a keyed plate map and a
 * click handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElveZa
{
    interface IPlateSetup
    {
        string[] AvailablePlates { set; }
        Dictionary<int, string> Plates { get; set; }
        PlateButtonClick ButtonClick { get; }
    }

    public delegate void PlateButtonClick(object sender, EventArgs e);
}
