// Stand-in for the outside UI library's tool-bar commands (no registry serves the library).
// A ToolControl shows one button per ButtonCommand and a line per SeparatorCommand; a click raises the
// ButtonCommand's Click with the command as sender.
using System;
using System.Drawing;
using Crownwood.DotNetMagic.Collections;

namespace Crownwood.DotNetMagic.Controls.Command
{
    /// <summary>Side of the image on which a tool button shows its text.</summary>
    public enum TextEdge
    {
        Right,
        Bottom
    }

    /// <summary>Base of the entries of a ToolControl.</summary>
    public abstract class CommandBase
    {
        private bool enabled = true;
        private object tag;

        /// <summary>Raised when a shown property changes, so the tool bar can follow it.</summary>
        internal event EventHandler Changed;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>A line between groups of tool buttons.</summary>
    public class SeparatorCommand : CommandBase
    {
    }

    /// <summary>A tool button with an image and text.</summary>
    public class ButtonCommand : CommandBase
    {
        private Image image;
        private string text;
        private string tooltip;

        public event EventHandler Click;

        public ButtonCommand(Image image, string text, string tooltip, EventHandler clickHandler)
        {
            this.image = image;
            this.text = text;
            this.tooltip = tooltip;
            if (clickHandler != null)
                Click += clickHandler;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; OnChanged(); }
        }

        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; OnChanged(); }
        }

        internal void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }
    }

    /// <summary>The entries of a ToolControl, in order.</summary>
    public class CommandBaseCollection : CollectionWithEvents
    {
        public CommandBase Add(CommandBase value)
        {
            List.Add(value);
            return value;
        }
    }
}
