/*
 * Loads and saves one true/false setting per check box in the "JournalFilters" group. Each setting
 * is keyed by the box's image index. The constructor gives every check box the parent's image list
 * and a fixed index, then loads each box's state. Clicking OK writes every box back, and Select
 * All only changes the boxes on screen.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
    public partial class JournalFilter : Form
    {
        public JournalFilter(AMTLogForm parent)
        {
            InitializeComponent();
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.APanel);
            foreach (Control c in Controls)
            {
                if( c is ConsoleCheckBox)
                {
                    ConsoleCheckBox cb = c as ConsoleCheckBox;
                    cb.ImageList = parent.JournalNodeImages;
                }
            }
            // These indexes pick each icon and also form the setting keys. They must be set before
            // the load loop below and must stay distinct, or two boxes would share one stored
            // value.
            methodSetupNode.ImageIndex = 2;
            errorNode.ImageIndex = 6;
            alarmNode.ImageIndex = 7;
            infoNode.ImageIndex = 1;
            inspectAndPassNode.ImageIndex = 3;
            inspectAndActNode.ImageIndex = 4;
            journalNode.ImageIndex = 0;
            runNode.ImageIndex = 5;

            foreach (Control c in Controls)
                GetSetting(c);
        }

        /// <summary>
        /// Nothing is saved here; the new states persist only when OK runs StoreSetting.
        /// </summary>
        private void selectAllButton_Click(object sender, EventArgs e)
        {
            foreach (Control c in Controls)
            {
                if (c is ConsoleCheckBox)
                {
                    (c as ConsoleCheckBox).Checked = true;
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            foreach (Control c in Controls)
                StoreSetting(c);
        }

        private void consoleCheckBox5_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void GetSetting(Control c)
        {
            if (c is ConsoleCheckBox)
            {
                ConsoleCheckBox cb = c as ConsoleCheckBox;
                string setting = "JournalFilter" + cb.ImageIndex.ToString();
                string value = AutomationSettings.LoadSystemSetting("JournalFilters", setting);
                // Any value other than the exact string "false" counts as checked, so a setting
                // never stored before leaves the box checked. For example, errorNode (index 6)
                // reads key "JournalFilter6".
                cb.Checked = (value != "false");
            }
        }

        private void StoreSetting(Control c)
        {
            if (c is ConsoleCheckBox)
            {
                ConsoleCheckBox cb = c as ConsoleCheckBox;
                string setting = "JournalFilter" + cb.ImageIndex.ToString();
                // Writes the lowercase literal that GetSetting compares against.
                AutomationSettings.StoreSystemSetting("JournalFilters", setting, cb.Checked ? "true" : "false");
            }
        }
    }
}
