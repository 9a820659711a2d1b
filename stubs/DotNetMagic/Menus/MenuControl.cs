// Stand-in for the outside UI library's MenuControl (no registry serves the library).
// A menu bar built on the Windows Forms MenuStrip: its MenuCommands become the bar's items, sub-menus open
// as drop-downs, and choosing an entry raises that MenuCommand's Click.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Menus
{
    /// <summary>How a sub-menu appears.</summary>
    public enum Animation
    {
        None,
        System
    }

    [ToolboxItem(true)]
    public class MenuControl : MenuStrip
    {
        private readonly MenuCommandCollection menuCommands = new MenuCommandCollection();
        private VisualStyle style = VisualStyle.IDE;
        private Direction direction = Direction.Horizontal;
        private Color textColor = SystemColors.MenuText;
        private Color highlightTextColor = SystemColors.HighlightText;
        private Color highlightBackColor = SystemColors.Highlight;
        private Color selectedTextColor = SystemColors.MenuText;
        private Color selectedBackColor = SystemColors.Control;
        private Animation animateStyle = Animation.System;
        private int animateTime = 100;
        private bool allowLayered = true;

        public MenuControl()
        {
            menuCommands.Inserted += delegate { Rebuild(); };
            menuCommands.Removed += delegate { Rebuild(); };
            menuCommands.Cleared += delegate { Rebuild(); };
            RenderMode = ToolStripRenderMode.System;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuCommandCollection MenuCommands
        {
            get { return menuCommands; }
        }

        public VisualStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                RenderMode = value == VisualStyle.Office2003 ? ToolStripRenderMode.Professional : ToolStripRenderMode.System;
            }
        }

        public Direction Direction
        {
            get { return direction; }
            set
            {
                direction = value;
                LayoutStyle = value == Direction.Horizontal ? ToolStripLayoutStyle.HorizontalStackWithOverflow
                                                            : ToolStripLayoutStyle.VerticalStackWithOverflow;
            }
        }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; ForeColor = value; ApplyColors(); }
        }

        /// <summary>
        /// This stub only stores the four highlight and selection colors, and nothing here reads
        /// them. Highlighted and selected entries therefore take the renderer's own colors, whereas
        /// the library's menu paints its entries with them.
        /// </summary>
        public Color HighlightTextColor
        {
            get { return highlightTextColor; }
            set { highlightTextColor = value; }
        }

        public Color HighlightBackColor
        {
            get { return highlightBackColor; }
            set { highlightBackColor = value; }
        }

        public Color SelectedTextColor
        {
            get { return selectedTextColor; }
            set { selectedTextColor = value; }
        }

        public Color SelectedBackColor
        {
            get { return selectedBackColor; }
            set { selectedBackColor = value; }
        }

        /// <summary>
        /// AnimateStyle, AnimateTime and AllowLayered are likewise only stored, so sub-menus always
        /// open as plain drop-downs. The library uses these settings for how its pop-up menus
        /// appear.
        /// </summary>
        public Animation AnimateStyle
        {
            get { return animateStyle; }
            set { animateStyle = value; }
        }

        public int AnimateTime
        {
            get { return animateTime; }
            set { animateTime = value; }
        }

        public bool AllowLayered
        {
            get { return allowLayered; }
            set { allowLayered = value; }
        }

        /// <summary>Builds the bar's items again from MenuCommands.</summary>
        private void Rebuild()
        {
            foreach (ToolStripItem old in Items)
            {
                MenuCommand c = old.Tag as MenuCommand;
                if (c != null)
                {
                    c.Changed -= Command_Changed;
                    c.MenuCommands.Inserted -= Children_Inserted;
                }
            }
            Items.Clear();
            foreach (MenuCommand command in menuCommands)
            {
                ToolStripItem item = MenuItemBuilder.Create(command, Chosen, null, null);
                command.Changed += Command_Changed;
                command.MenuCommands.Inserted += Children_Inserted;
                Items.Add(item);
            }
            ApplyColors();
        }

        private static void Chosen(MenuCommand command)
        {
            command.OnClick(EventArgs.Empty);
        }

        private void Command_Changed(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in Items)
                if (item.Tag == sender)
                    MenuItemBuilder.Apply(item, (MenuCommand)sender);
        }

        /// <summary>An entry added to a command of the bar after its item was built: the item opens a sub-menu.</summary>
        private void Children_Inserted(int index, object value)
        {
            MenuItemBuilder.AddPlaceholders(Items);
        }

        private void ApplyColors()
        {
            foreach (ToolStripItem item in Items)
                item.ForeColor = textColor;
        }

        /// <summary>The bar's own entries get their Update before the user reaches them.</summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            foreach (MenuCommand command in menuCommands)
                command.OnUpdate(EventArgs.Empty);
            base.OnMouseEnter(e);
        }
    }
}
