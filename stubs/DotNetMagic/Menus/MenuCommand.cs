// Stand-in for the outside UI library's MenuCommand (no registry serves the library).
// One entry of a menu bar or popup menu; "-" as text makes a separator. Raises Update before it is shown
// (handlers set Enabled/Visible/Checked there), PopupStart before showing its sub-menu, and Click.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Menus
{
    /// <summary>Handler for events about one menu command.</summary>
    public delegate void CommandHandler(MenuCommand item);

    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class MenuCommand : Component
    {
        private string text = string.Empty;
        private string description = string.Empty;
        private bool enabled = true;
        private bool visible = true;
        private bool isChecked;
        private Shortcut shortcut = Shortcut.None;
        private object tag;
        private readonly MenuCommandCollection menuCommands = new MenuCommandCollection();

        public event EventHandler Click;
        public event EventHandler Update;
        public event CommandHandler PopupStart;

        /// <summary>Raised when a shown property changes, so a menu on screen can follow it.</summary>
        internal event EventHandler Changed;

        public MenuCommand()
        {
        }

        public MenuCommand(string text)
        {
            this.text = text;
        }

        public MenuCommand(string text, EventHandler clickHandler)
        {
            this.text = text;
            if (clickHandler != null)
                Click += clickHandler;
        }

        public MenuCommand(string text, Shortcut shortcut, EventHandler clickHandler)
            : this(text, clickHandler)
        {
            this.shortcut = shortcut;
        }

        [Localizable(true)]
        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [DefaultValue(true)]
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        [DefaultValue(true)]
        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        [DefaultValue(false)]
        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; OnChanged(); }
        }

        [Browsable(false)]
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>True for the "-" entry that draws a separator line.</summary>
        internal Shortcut Shortcut
        {
            get { return shortcut; }
        }

        internal bool IsSeparator
        {
            get { return text == "-"; }
        }

        /// <summary>Sub-menu entries.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuCommandCollection MenuCommands
        {
            get { return menuCommands; }
        }

        internal void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

        internal void OnUpdate(EventArgs e)
        {
            if (Update != null)
                Update(this, e);
        }

        internal void OnPopupStart()
        {
            if (PopupStart != null)
                PopupStart(this);
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public override string ToString()
        {
            return text;
        }
    }
}
