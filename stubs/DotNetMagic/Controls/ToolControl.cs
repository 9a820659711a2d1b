// Stand-in for the outside UI library's ToolControl (no registry serves the library).
// A tool bar built on the Windows Forms ToolStrip: each ButtonCommand in Commands becomes a button that
// follows the command's image, text, tool tip and state, and raises the command's Click.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls.Command;

namespace Crownwood.DotNetMagic.Controls
{
    public class ToolControl : ToolStrip
    {
        private readonly CommandBaseCollection commands = new CommandBaseCollection();
        private VisualStyle style = VisualStyle.IDE;
        private Direction direction = Direction.Horizontal;
        private TextEdge textEdge = TextEdge.Right;
        private bool equalButtonHorz;
        private bool equalButtonVert;

        public ToolControl()
        {
            Dock = DockStyle.None;
            GripStyle = ToolStripGripStyle.Hidden;
            ShowItemToolTips = true;
            RenderMode = ToolStripRenderMode.System;
            commands.Inserted += delegate { Rebuild(); };
            commands.Removed += delegate { Rebuild(); };
            commands.Cleared += delegate { Rebuild(); };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CommandBaseCollection Commands
        {
            get { return commands; }
        }

        public VisualStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                // Only Office2003 changes the look here, by switching to the Professional
                // renderer. Every other style gets the system renderer, whereas the library draws
                // each of its visual styles in its own way.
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
                Rebuild();
            }
        }

        public TextEdge TextEdge
        {
            get { return textEdge; }
            set { textEdge = value; Rebuild(); }
        }

        /// <summary>All buttons as wide as the widest.</summary>
        public bool EqualButtonHorz
        {
            get { return equalButtonHorz; }
            set { equalButtonHorz = value; Rebuild(); }
        }

        /// <summary>All buttons as high as the highest.</summary>
        public bool EqualButtonVert
        {
            get { return equalButtonVert; }
            set { equalButtonVert = value; Rebuild(); }
        }

        /// <summary>The bar sizes itself to its buttons.</summary>
        public bool EnableAutoSize
        {
            get { return AutoSize; }
            set { AutoSize = value; }
        }

        /// <summary>
        /// An auto-sized bar keeps the height its buttons need (a vertical one, their width), whatever bounds its
        /// owner gives it.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (AutoSize && Items.Count > 0)
            {
                Size largest = Size.Empty;
                foreach (ToolStripItem item in Items)
                {
                    Size s = item.GetPreferredSize(Size.Empty);
                    largest = new Size(Math.Max(largest.Width, s.Width + item.Margin.Horizontal), Math.Max(largest.Height, s.Height + item.Margin.Vertical));
                }
                if (direction == Direction.Horizontal)
                    height = largest.Height + Padding.Vertical;
                else
                    width = largest.Width + Padding.Horizontal;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Equalised buttons keep the size given to them, so the bar's length is the sum of those sizes.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            if (!equalButtonHorz && !equalButtonVert)
                return size;
            int length = 0;
            foreach (ToolStripItem item in Items)
            {
                Size s = item.AutoSize ? item.GetPreferredSize(Size.Empty) : item.Size;
                length += direction == Direction.Horizontal ? s.Width + item.Margin.Horizontal : s.Height + item.Margin.Vertical;
            }
            return direction == Direction.Horizontal ? new Size(length + Padding.Horizontal, size.Height)
                                                     : new Size(size.Width, length + Padding.Vertical);
        }

        private TextImageRelation Relation
        {
            get
            {
                switch (textEdge)
                {
                    case TextEdge.Bottom: return TextImageRelation.ImageAboveText;
                    default: return TextImageRelation.ImageBeforeText;
                }
            }
        }

        /// <summary>Builds the items again from Commands.</summary>
        private void Rebuild()
        {
            foreach (ToolStripItem old in Items)
            {
                CommandBase c = old.Tag as CommandBase;
                if (c != null)
                    c.Changed -= Command_Changed;
            }
            Items.Clear();

            foreach (CommandBase command in commands)
            {
                ToolStripItem item;
                ButtonCommand button = command as ButtonCommand;
                if (button != null)
                {
                    ToolStripButton b = new ToolStripButton();
                    b.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    b.ImageScaling = ToolStripItemImageScaling.None;
                    b.TextImageRelation = Relation;
                    b.Click += delegate
                    {
                        if (button.Enabled)
                            button.OnClick(EventArgs.Empty);
                    };
                    item = b;
                }
                else
                {
                    item = new ToolStripSeparator();
                }
                item.Tag = command;
                Apply(item, command);
                command.Changed += Command_Changed;
                Items.Add(item);
            }
            EqualiseButtons();
            if (AutoSize)
                SetBounds(Left, Top, Width, Height);
        }

        private static void Apply(ToolStripItem item, CommandBase command)
        {
            item.Enabled = command.Enabled;
            ButtonCommand button = command as ButtonCommand;
            if (button != null)
            {
                item.Image = button.Image;
                item.Text = button.Text;
                item.ToolTipText = button.Tooltip;
            }
        }

        private void Command_Changed(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in Items)
            {
                if (item.Tag == sender)
                {
                    Apply(item, (CommandBase)sender);
                    EqualiseButtons();
                    return;
                }
            }
        }

        private void EqualiseButtons()
        {
            if (!equalButtonHorz && !equalButtonVert)
                return;
            Size largest = Size.Empty;
            foreach (ToolStripItem item in Items)
            {
                if (item is ToolStripButton)
                {
                    item.AutoSize = true;
                    Size s = item.GetPreferredSize(Size.Empty);
                    largest = new Size(Math.Max(largest.Width, s.Width), Math.Max(largest.Height, s.Height));
                }
            }
            foreach (ToolStripItem item in Items)
            {
                if (item is ToolStripButton)
                {
                    Size s = item.GetPreferredSize(Size.Empty);
                    item.AutoSize = false;
                    item.Size = new Size(equalButtonHorz ? largest.Width : s.Width, equalButtonVert ? largest.Height : s.Height);
                }
            }
            // Laid out on the bar's own thread: a command's state can change on a status thread.
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)PerformLayout);
            else
                PerformLayout();
        }
    }
}
