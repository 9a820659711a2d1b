/*
 * Shows a new SharedAutomationSettings in a PropertyGrid that fills the window, with OK and Cancel
 * below it. OK calls Persist before the dialog closes. Cancel skips Persist, but edits made in the
 * grid have already changed the object that Settings returns. StartupShutdown, on Load, moves the
 * grid's selection to the category whose label equals the localized Category_Startup text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// The automation options dialog: the shared automation settings (SharedAutomationSettings, read from and
    /// written to Settings.xml) in a property grid; OK stores them.
    /// </summary>
    public class AMTOptions : Form
    {
        protected PropertyGrid grid;
        protected SharedAutomationSettings settings;

        public AMTOptions()
        {
            settings = new SharedAutomationSettings();
            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = settings;

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            // The click handler runs before the OK DialogResult closes the modal dialog, so
            // settings are stored first.
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            // With RightToLeft flow the first control added sits rightmost, so Cancel ends up to
            // the right of OK.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            // Docking lays out the control added last first, so the button panel takes the bottom
            // strip and the grid fills what is left.
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            Text = Resources.GetString("AMTName");
            ClientSize = new Size(420, 520);
            StartPosition = FormStartPosition.CenterParent;
        }

        public SharedAutomationSettings Settings
        {
            get { return settings; }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            settings.Persist();
        }
    }

    /// <summary>
    /// The startup/shutdown dialog: the same settings, opened on the startup category.
    /// </summary>
    public class StartupShutdown : AMTOptions
    {
        public StartupShutdown()
        {
            Load += new EventHandler(StartupShutdown_Load);
        }

        private void StartupShutdown_Load(object sender, EventArgs e)
        {
            // Climbs from the selected property to the root item, whose children are the category
            // entries. With nothing selected, root is null and the method returns.
            GridItem root = grid.SelectedGridItem;
            while (root != null && root.Parent != null)
                root = root.Parent;
            if (root == null)
                return;
            string category = Resources.GetString("Category_Startup");
            // The label must match the resource text exactly; if no category matches, the
            // selection stays where it was.
            foreach (GridItem item in root.GridItems)
                if (item.GridItemType == GridItemType.Category && item.Label == category)
                {
                    item.Select();
                    break;
                }
        }
    }
}
