// Stand-in for the outside UI library's TabPage (no registry serves the library).
// A Windows Forms tab page with the library's property names: Title is the tab text, Selected selects it,
// and the colours tell the owning TabControl how to draw this page's tab.
using System.ComponentModel;
using System.Drawing;

namespace Crownwood.DotNetMagic.Controls
{
    [ToolboxItem(false)]
    public class TabPage : System.Windows.Forms.TabPage
    {
        private Color inactiveBackColor = Color.Empty;
        private Color inactiveTextBackColor = Color.Empty;
        private Color inactiveTextColor = Color.Empty;
        private Color selectBackColor = Color.Empty;
        private Color selectTextBackColor = Color.Empty;
        private Color selectTextColor = Color.Empty;

        public TabPage()
        {
        }

        public TabPage(string title)
            : base(title)
        {
        }

        /// <summary>Text shown on the tab.</summary>
        [Localizable(true)]
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Tool tip of the tab (shown when the TabControl's TextTips is on).</summary>
        [Localizable(true)]
        public string ToolTip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        /// <summary>True while this page is the owning TabControl's selected page; setting true selects it.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Selected
        {
            get
            {
                System.Windows.Forms.TabControl owner = Parent as System.Windows.Forms.TabControl;
                return owner != null && owner.SelectedTab == this;
            }
            set
            {
                System.Windows.Forms.TabControl owner = Parent as System.Windows.Forms.TabControl;
                if (value && owner != null)
                    owner.SelectedTab = this;
            }
        }

        public Color InactiveBackColor
        {
            get { return inactiveBackColor; }
            set { inactiveBackColor = value; RedrawTab(); }
        }

        public Color InactiveTextBackColor
        {
            get { return inactiveTextBackColor; }
            set { inactiveTextBackColor = value; RedrawTab(); }
        }

        public Color InactiveTextColor
        {
            get { return inactiveTextColor; }
            set { inactiveTextColor = value; RedrawTab(); }
        }

        public Color SelectBackColor
        {
            get { return selectBackColor; }
            set { selectBackColor = value; RedrawTab(); }
        }

        public Color SelectTextBackColor
        {
            get { return selectTextBackColor; }
            set { selectTextBackColor = value; RedrawTab(); }
        }

        public Color SelectTextColor
        {
            get { return selectTextColor; }
            set { selectTextColor = value; RedrawTab(); }
        }

        private void RedrawTab()
        {
            if (Parent != null)
                Parent.Invalidate();
        }
    }
}
