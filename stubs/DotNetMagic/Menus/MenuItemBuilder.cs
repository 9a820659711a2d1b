// Stand-in for the outside UI library (no registry serves the library): turns MenuCommands into Windows Forms
// tool strip items. Sub-menus are rebuilt each time they open, after the commands' Update handlers ran.
using System;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Menus
{
    internal static class MenuItemBuilder
    {
        /// <summary>Raises Update on each command (the callers set Enabled/Visible there), then fills target.</summary>
        public static void Fill(ToolStripItemCollection target, MenuCommandCollection commands, Action<MenuCommand> chosen,
                                CommandHandler selected, CommandHandler deselected)
        {
            foreach (MenuCommand command in commands)
                command.OnUpdate(EventArgs.Empty);

            target.Clear();
            foreach (MenuCommand command in commands)
                target.Add(Create(command, chosen, selected, deselected));
        }

        public static ToolStripItem Create(MenuCommand command, Action<MenuCommand> chosen,
                                           CommandHandler selected, CommandHandler deselected)
        {
            if (command.IsSeparator)
            {
                ToolStripSeparator separator = new ToolStripSeparator();
                separator.Tag = command;
                separator.Visible = command.Visible;
                return separator;
            }

            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Tag = command;
            Apply(item, command);

            // A placeholder child makes the item show a sub-menu arrow; the real children are built on opening.
            // Children may come after the item was built (a bar's command added before its entries): the bar then
            // adds the placeholder (AddPlaceholders), so both handlers are joined.
            AddPlaceholders(new ToolStripItem[] { item });
            item.DropDownOpening += delegate
            {
                command.OnPopupStart();
                Fill(item.DropDownItems, command.MenuCommands, chosen, selected, deselected);
            };
            item.Click += delegate
            {
                if (command.Enabled && command.MenuCommands.Count == 0)
                    chosen(command);
            };

            if (selected != null)
                item.MouseEnter += delegate { selected(command); };
            if (deselected != null)
                item.MouseLeave += delegate { deselected(command); };
            return item;
        }

        /// <summary>Gives each item whose command has children but no sub-menu yet the placeholder child.</summary>
        public static void AddPlaceholders(System.Collections.IEnumerable items)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                MenuCommand command = item.Tag as MenuCommand;
                if (menuItem != null && command != null && command.MenuCommands.Count > 0 && menuItem.DropDownItems.Count == 0)
                    menuItem.DropDownItems.Add(new ToolStripMenuItem());
            }
        }

        /// <summary>Copies the shown state of a command to its item.</summary>
        public static void Apply(ToolStripItem item, MenuCommand command)
        {
            item.Visible = command.Visible;
            if (command.IsSeparator)
                return;
            item.Text = command.Text;
            item.Enabled = command.Enabled;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
            {
                menuItem.Checked = command.Checked;
                // The Shortcut values are Keys combinations.
                Keys keys = (Keys)command.Shortcut;
                if (keys != Keys.None && ToolStripManager.IsValidShortcut(keys))
                    menuItem.ShortcutKeys = keys;
            }
        }
    }
}
