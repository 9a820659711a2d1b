using System;
using System.Text;
using ElveZa.CompactUtilities;

namespace ElveZa
{
    /// <summary>
    /// Class that handles direct communication with the compact CM
    /// </summary>
    public class CoreCMInterface : InstrumentPageInterface
    {
        private BaseMenuItem mi_ResetInstrument;
        private BaseMenuItem mi_Edit;

        /// <summary>
        /// Initializes a new instance of the <see cref="CoreCMInterface"/> class 
        /// with a default IP address.
        /// </summary>
        public CoreCMInterface()
            :this("192.168.0.1")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoreCMInterface"/> class.
        /// </summary>
        /// <param name="ipaddress">IP address of the wrapper service.</param>
        public CoreCMInterface(String ipaddress)
            : base(ipaddress)
        {
            // Set the interface status priority to reflect the device's status
            // in relation to the other compact devices.
            StatusPriority = 3;
            
            // Allow other code to use this object.
            InstrumentControl = (CoreCMService)GenericInstrumentControl;

            // Add edit command to control the Lock and Unlock parameters.
            mi_Edit = new BaseMenuItem();
            // This item switches the current page into parameter entry. Leaving parameter entry
            // goes through the acknowledge panel built below.
            mi_Edit.Text = StandardResources.GetString("MenuItem_ParamEntry");
            mi_Edit.ReferenceText = "Edit";
            mi_Edit.IsBaseMenu = true;
            mi_Edit.Select += new BaseMenuItem.SelectEventHandler(this.mi_Edit_Click);
            mi_Edit.MenuDisplay = new AcknowledgeMenuPanel(String.Empty, StandardResources.GetString("AckMenu_LeaveParam"));
            mi_Edit.MainControl = PageControlInstance;
            mi_Edit.Editing = true;
            mi_Edit.SetupMenuDisplay();

            // Items appear in the order they are added, so Edit comes before Reset in the main
            // menu.
            MainMenuItem.MenuItems.Add(mi_Edit);

            // Add Reset Command
            mi_ResetInstrument = new BaseMenuItem();
            // Reset stays selectable while the instrument is offline.
            mi_ResetInstrument.OfflineEnabled = true;
            mi_ResetInstrument.Text = StandardResources.GetString("MenuItem_ResetInstrument");
            mi_ResetInstrument.Select += new BaseMenuItem.SelectEventHandler(this.mi_ResetInstrument_Click);
            MainMenuItem.MenuItems.Add(mi_ResetInstrument);
        }

        private void mi_Cancel_Click(object sender, EventArgs e)
        {
            PageControlInstance.Editing = false;
        }

        private void mi_Accept_Click(object sender, EventArgs e)
        {
            PageControlInstance.Editing = false;
        }

        private void mi_Edit_Click(object sender, EventArgs e)
        {
            // Enter Edit mode for the currently selected pag]e
            PageControlInstance.Editing = true;
            mi_Edit.Selection = -1;

            PageControlInstance.Focused = true;
        }

        private void mi_ResetInstrument_Click(object sender, EventArgs e)
        {
            // The reset targets the shared static system name, not a name held by this instance.
            ((CoreCMService)GenericInstrumentControl).ResetInstrument(UpdatingPageControl.SystemName);
        }

        /// <summary>
        /// The constructor sets this shared service, so the most recently built interface wins. It
        /// stays null until the first construction, and the startup page checks for that null.
        /// </summary>
        public static CoreCMService InstrumentControl;
    }

}
