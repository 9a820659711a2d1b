// Stand-in for the outside UI library's PopupMenu (no registry serves the library).
// Shows its MenuCommands in a Windows Forms ContextMenuStrip at a screen point, waits until it closes and
// returns the chosen command (whose Click is raised), or null when none was chosen.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Menus
{
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class PopupMenu : Component
    {
        private readonly MenuCommandCollection menuCommands = new MenuCommandCollection();
        private ContextMenuStrip strip;
        private bool dismissed;

        /// <summary>The pointer is over a command.</summary>
        public event CommandHandler Selected;
        /// <summary>The pointer left a command.</summary>
        public event CommandHandler Deselected;
        /// <summary>The menu is about to be shown.</summary>
        public event EventHandler TrackingPopup;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuCommandCollection MenuCommands
        {
            get { return menuCommands; }
        }

        /// <summary>Shows the menu at <paramref name="screenPos"/> and returns the command chosen, or null.</summary>
        public MenuCommand TrackPopup(Point screenPos)
        {
            MenuCommand chosen = null;
            dismissed = false;
            if (TrackingPopup != null)
                TrackingPopup(this, EventArgs.Empty);

            using (ContextMenuStrip menu = new ContextMenuStrip())
            {
                strip = menu;
                MenuItemBuilder.Fill(menu.Items, menuCommands,
                                     delegate(MenuCommand c) { chosen = c; },
                                     OnSelected, OnDeselected);
                bool closed = false;
                menu.Closed += delegate { closed = true; };
                menu.Show(screenPos);

                // Modal: wait here until the user chose, clicked away or Dismiss was called.
                while (!closed && !dismissed && menu.Visible)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                if (menu.Visible)
                    menu.Close();
                strip = null;
            }

            if (chosen != null)
                chosen.OnClick(EventArgs.Empty);
            return chosen;
        }

        /// <summary>Closes the menu being shown; TrackPopup then returns null.</summary>
        public void Dismiss()
        {
            dismissed = true;
            if (strip != null && strip.Visible)
                strip.Close();
        }

        private void OnSelected(MenuCommand item)
        {
            if (Selected != null)
                Selected(item);
        }

        private void OnDeselected(MenuCommand item)
        {
            if (Deselected != null)
                Deselected(item);
        }
    }
}
